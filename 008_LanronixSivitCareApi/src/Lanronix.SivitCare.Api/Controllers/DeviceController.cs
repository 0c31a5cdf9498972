/*
 * Routes device requests to IDeviceSvc and returns each awaited result through RaldezaStatus. The
 * requests cover filtered or typed listings, infusion devices for orders, summaries, and
 * single-record CRUD. The literal segments "all" and "summary" take routing precedence over the
 * "{id}" parameter, so those paths never bind as an id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LanroNix.AspNetCore.Controllers;
using LanroNix.AspNetCore.Hbys.Controllers;
using Microsoft.AspNetCore.Mvc;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Controllers;

public class DeviceController : HbysAuthorizedController
{
    private readonly IDeviceSvc _deviceSvc;

    public DeviceController(IDeviceSvc deviceSvc) => _deviceSvc = deviceSvc;

    /// <summary>
    /// Missing active or notConnected query values bind as false, so a bare GET on "all" calls the
    /// service with (false, false).
    /// </summary>
    [HttpGet("all")]
    public async Task<ActionResult<IEnumerable<DeviceRes>>> GetAll([FromQuery] bool active, [FromQuery] bool notConnected)
        => RaldezaStatus(await _deviceSvc.GetAllAsync(active, notConnected));
    /// <summary>
    /// typ binds from the route into the DeviceType enum, which by default accepts either the
    /// member name or its numeric value.
    /// </summary>
    [HttpGet("all/{typ}")]
    public async Task<ActionResult<IEnumerable<DeviceRes>>> GetAllByType([FromRoute] DeviceType typ)
        => RaldezaStatus(await _deviceSvc.GetAllAsync(typ));

    [HttpGet("order/infuzyon")]
    public async Task<ActionResult<IEnumerable<DeviceRes>>> GetOrderInfusions()
        => RaldezaStatus(await _deviceSvc.GetAllInfusionsForOrder());

    [HttpGet("summary")]
    public async Task<ActionResult<IEnumerable<DeviceSummaryDto>>> GetSummaryInfo()
        => RaldezaStatus(await _deviceSvc.SummaryInfoAsync());
    
    /// <summary>
    /// Shares the GetSummaryInfo name with the summary action. The two are told apart by route
    /// template and parameter list.
    /// </summary>
    [HttpGet("summarydetail/{typ}")]
    public async Task<ActionResult<IEnumerable<DeviceSummaryDto>>> GetSummaryInfo([FromRoute] DeviceType typ)
        => RaldezaStatus(await _deviceSvc.SummaryInfoDetailAsync(typ));

    /// <summary>
    /// Unlike the other controllers, id has no :int constraint here. A non-numeric segment still
    /// matches this route and then fails int binding.
    /// </summary>
    [HttpGet("{id}")]
    public async Task<ActionResult<DeviceRes>> Get([FromRoute] int id)
        => RaldezaStatus(await _deviceSvc.GetByIdAsync(id));

    [HttpPost]
    public async Task<ActionResult<DeviceRes>> Create([FromBody] DeviceReq dto)
        => RaldezaStatus(await _deviceSvc.AddAsync(dto));

    [HttpPut("{id}")]
    public async Task<ActionResult<DeviceRes>> Edit([FromRoute] int id, [FromBody] DeviceReq dto)
        => RaldezaStatus(await _deviceSvc.UpdateAsync(id, dto));

    [HttpDelete("{id}")]
    public async Task<ActionResult> Delete([FromRoute] int id)
        => RaldezaStatus(await _deviceSvc.RemoveAsync(id));
}
