/*
 * Declares property-delivery records for a stay: one record fetched by preRegisterId, plus add,
 * update, return and remove.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using LanroNix.Model.Dto;

#pragma warning disable CS8618
namespace Lanronix.SivitCare.Api.Services.Contracts;

public interface IPropertyDeliverySvc
{
    Task<StatusDto<PropertyDeliveryRes>> GetAsync(int preRegisterId);
    Task<StatusDto<PropertyDeliveryRes>> AddAsync(PropertyDeliveryReq dto);
    Task<StatusDto<PropertyDeliveryRes>> UpdateAsync(int id, PropertyDeliveryReq dto);
    /// <summary>
    /// Return has its own request type and, like add and update, answers with the resulting
    /// PropertyDeliveryRes.
    /// </summary>
    Task<StatusDto<PropertyDeliveryRes>> ReturnAsync(PropertyDeliveryReturnReq dto);
    Task<StatusDto> RemoveAsync(int id);
}
