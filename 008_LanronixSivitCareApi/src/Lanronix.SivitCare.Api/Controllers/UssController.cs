/*
 * Returns all Uss data entries from IUssSvc in one parameterless GET and passes the service status
 * to RaldezaStatus; there is no filtering, paging or write endpoint.
 */
#region

using Lanronix.SivitCare.Api.Model.Dto.Uss;
using Lanronix.SivitCare.Api.Services.Contracts;
using LanroNix.AspNetCore.Hbys.Controllers;
using LanroNix.Model.Dto;
using Microsoft.AspNetCore.Mvc;

#endregion

namespace Lanronix.SivitCare.Api.Controllers;

public class UssController : HbysAuthorizedController
{
    private readonly IUssSvc _ussSvc;

    public UssController(IUssSvc ussSvc)
    {
        _ussSvc = ussSvc;
    }

    [HttpGet]
    public async Task<ActionResult<IEnumerable<UssDataDto>>> GetAll()
    {
        var status = await _ussSvc.GetAllAsync();
        return RaldezaStatus(status);
    }
}
