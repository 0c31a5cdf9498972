/*
 * Maps device-vital requests onto IDeviceVitalSvc and returns each awaited result through
 * RaldezaStatus. Reads cover all records, the records for one device, or one record by id. Writes
 * cover create, update and delete.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LanroNix.AspNetCore.Controllers;
using LanroNix.AspNetCore.Hbys.Controllers;
using Microsoft.AspNetCore.Mvc;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Contracts;

namespace Lanronix.SivitCare.Api.Controllers;

public class DeviceVitalController : HbysAuthorizedController
{
    private readonly IDeviceVitalSvc _deviceVitalSvc;

    public DeviceVitalController(IDeviceVitalSvc deviceVitalSvc) => _deviceVitalSvc = deviceVitalSvc;

    [HttpGet("all")]
    public async Task<ActionResult<IEnumerable<DeviceVitalRes>>> GetAll()
        => RaldezaStatus(await _deviceVitalSvc.GetAllAsync());
    
    /// <summary>
    /// deviceId has no binding attribute, but it matches the route parameter name, so it binds from
    /// the path. Plain "all" is served by the parameterless GetAll instead.
    /// </summary>
    [HttpGet("all/{deviceId}")]
    public async Task<ActionResult<IEnumerable<DeviceVitalRes>>> GetAll(int deviceId)
        => RaldezaStatus(await _deviceVitalSvc.GetAllAsync(deviceId));

    [HttpGet("{id}")]
    public async Task<ActionResult<DeviceVitalRes>> Get([FromRoute] int id)
        => RaldezaStatus(await _deviceVitalSvc.GetByIdAsync(id));

    [HttpPost]
    public async Task<ActionResult<DeviceVitalRes>> Create([FromBody] DeviceVitalReq dto)
        => RaldezaStatus(await _deviceVitalSvc.AddAsync(dto));

    /// <summary>
    /// Create and Edit bind the same DeviceVitalReq body. Edit also passes the path id to
    /// UpdateAsync alongside it.
    /// </summary>
    [HttpPut("{id}")]
    public async Task<ActionResult<DeviceVitalRes>> Edit([FromRoute] int id, [FromBody] DeviceVitalReq dto)
        => RaldezaStatus(await _deviceVitalSvc.UpdateAsync(id, dto));

    [HttpDelete("{id}")]
    public async Task<ActionResult> Delete([FromRoute] int id)
        => RaldezaStatus(await _deviceVitalSvc.RemoveAsync(id));
}
