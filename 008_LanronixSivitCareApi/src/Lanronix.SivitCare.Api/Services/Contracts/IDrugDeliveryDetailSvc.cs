/*
 * Declares the asynchronous create, read, update and delete calls for drug delivery detail
 * records, each wrapping its result in a StatusDto.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Ef;
using LanroNix.Model.Dto;

namespace Lanronix.SivitCare.Api.Services.Contracts;

public interface IDrugDeliveryDetailSvc
{
    /// <summary>
    /// Lists details under the parent id given, while the other calls take a detail's own id.
    /// </summary>
    Task<StatusDto<IEnumerable<DrugDeliveryDetailRes>>> GetAllAsync(int parentId);
    Task<StatusDto<DrugDeliveryDetailRes>> GetByIdAsync(int id);
    Task<StatusDto<DrugDeliveryDetailRes>> AddAsync(DrugDeliveryDetailReq dto);
    Task<StatusDto<DrugDeliveryDetailRes>> UpdateAsync(int id, DrugDeliveryDetailReq dto);
    Task<StatusDto> RemoveAsync(int id);
}
