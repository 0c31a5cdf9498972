/*
 * Provides a single endpoint that updates an order date through IPatientSvc and returns the
 * service's StatusDto directly, without RaldezaStatus.
 */
using LanroNix.AspNetCore.Hbys.Controllers;
using Lanronix.SivitCare.Api.Middleware.Permission.Attributes;
using Lanronix.SivitCare.Api.Middleware.Permission.Enums;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Services.Contracts;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Controllers;

public class OrderController : HbysAuthorizedController
{
    private readonly IPatientSvc _patientSvc;

    public OrderController(IPatientSvc nutritionHistorySvc)
    {
        _patientSvc = nutritionHistorySvc;
    }
    
    [HttpPost("updateOrderDate")]
    [AuthorizePerm("nutrition", CrudType.Edit)]
    public async Task<ActionResult<LanroNix.Model.Dto.StatusDto>> UpdateOrderDate([FromBody] UpdateOrderDateReq req)
    {
        return await _patientSvc.UpdateOrderDateAsync(req);
    }
}
