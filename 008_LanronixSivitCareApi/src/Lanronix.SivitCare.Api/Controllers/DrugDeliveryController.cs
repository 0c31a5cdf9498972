/*
 * Serves drug deliveries and their detail rows from one controller. Parent records are listed by
 * pre-registration id and handled by id, while detail rows sit under a detail/ prefix and are
 * listed by their parent id. Parent actions use the constructor-injected IDrugDeliverySvc. Detail
 * actions take IDrugDeliveryDetailSvc as a per-action [FromServices] parameter, so it is resolved
 * only for requests that reach them. Every action carries an AuthorizePerm check against the same
 * drugdelivery key, with the CrudType for its operation, and hands the service result to
 * RaldezaStatus.
 */
using Lanronix.SivitCare.Api.Middleware.Permission.Attributes;
using Lanronix.SivitCare.Api.Middleware.Permission.Enums;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Contracts;
using LanroNix.AspNetCore.Hbys.Controllers;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Controllers;

public class DrugDeliveryController : HbysAuthorizedController
{
    private readonly IDrugDeliverySvc _drugDeliverySvc;

    public DrugDeliveryController(
        IDrugDeliverySvc drugDeliverySvc)
    {
        _drugDeliverySvc = drugDeliverySvc;
    }

    /// <summary>
    /// The literal all segment keeps this route apart from Get's {id:int}, and preRegisterId must
    /// parse as an int for the route to match.
    /// </summary>
    [HttpGet("all/{preRegisterId:int}")]
    [AuthorizePerm("drugdelivery", CrudType.View)]
    public async Task<ActionResult<IEnumerable<DrugDeliveryRes>>> GetAll([FromRoute] int preRegisterId)
    {
        var response = await _drugDeliverySvc.GetAllAsync(preRegisterId);
        return RaldezaStatus(response);
    }

    [HttpGet("{id:int}")]
    [AuthorizePerm("drugdelivery", CrudType.View)]
    public async Task<ActionResult<DrugDeliveryRes>> Get([FromRoute] int id)
    {
        var response = await _drugDeliverySvc.GetByIdAsync(id);
        return RaldezaStatus(response);
    }

    [HttpPost]
    [AuthorizePerm("drugdelivery", CrudType.Create)]
    public async Task<ActionResult<DrugDeliveryRes>> Create([FromBody] DrugDeliveryReq dto)
    {
        var response = await _drugDeliverySvc.AddAsync(dto);
        return RaldezaStatus(response);
    }

    /// <summary>
    /// The record id is taken from the route, not from the body, and both are handed to UpdateAsync
    /// together.
    /// </summary>
    [HttpPut("{id:int}")]
    [AuthorizePerm("drugdelivery", CrudType.Edit)]
    public async Task<ActionResult<DrugDeliveryRes>> Edit([FromRoute] int id, [FromBody] DrugDeliveryReq dto)
    {
        var response = await _drugDeliverySvc.UpdateAsync(id, dto);
        return RaldezaStatus(response);
    }

    [HttpDelete("{id:int}")]
    [AuthorizePerm("drugdelivery", CrudType.Delete)]
    public async Task<ActionResult> Delete([FromRoute] int id)
    {
        var response = await _drugDeliverySvc.RemoveAsync(id);
        return RaldezaStatus(response);
    }

    // Detail 

    [HttpGet("detail/all/{parentId:int}")]
    [AuthorizePerm("drugdelivery", CrudType.View)]
    public async Task<ActionResult<IEnumerable<DrugDeliveryDetailRes>>> GetAllDetail([FromRoute] int parentId,
        [FromServices] IDrugDeliveryDetailSvc detailSvc)
    {
        var response = await detailSvc.GetAllAsync(parentId);
        return RaldezaStatus(response);
    }

    [HttpGet("detail/{id:int}")]
    [AuthorizePerm("drugdelivery", CrudType.View)]
    public async Task<ActionResult<DrugDeliveryDetailRes>> GetDetail([FromRoute] int id,
        [FromServices] IDrugDeliveryDetailSvc detailSvc)
    {
        var response = await detailSvc.GetByIdAsync(id);
        return RaldezaStatus(response);
    }

    [HttpPost("detail")]
    [AuthorizePerm("drugdelivery", CrudType.Create)]
    public async Task<ActionResult<DrugDeliveryDetailRes>> CreateDetail([FromBody] DrugDeliveryDetailReq dto,
        [FromServices] IDrugDeliveryDetailSvc detailSvc)
    {
        var response = await detailSvc.AddAsync(dto);
        return RaldezaStatus(response);
    }

    [HttpPut("detail/{id:int}")]
    [AuthorizePerm("drugdelivery", CrudType.Edit)]
    public async Task<ActionResult<DrugDeliveryDetailRes>> EditDetail([FromRoute] int id,
        [FromBody] DrugDeliveryDetailReq dto,
        [FromServices] IDrugDeliveryDetailSvc detailSvc)
    {
        var response = await detailSvc.UpdateAsync(id, dto);
        return RaldezaStatus(response);
    }

    /// <summary>
    /// Delete actions declare the non-generic ActionResult, so no body type is advertised even
    /// though the service result still goes through RaldezaStatus.
    /// </summary>
    [HttpDelete("detail/{id:int}")]
    [AuthorizePerm("drugdelivery", CrudType.Delete)]
    public async Task<ActionResult> DeleteDetail([FromRoute] int id,
        [FromServices] IDrugDeliveryDetailSvc detailSvc)
    {
        var response = await detailSvc.RemoveAsync(id);
        return RaldezaStatus(response);
    }
}
