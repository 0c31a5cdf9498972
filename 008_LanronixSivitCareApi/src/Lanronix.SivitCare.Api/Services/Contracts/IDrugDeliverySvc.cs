/*
 * Declares the asynchronous create, read, update and delete calls for drug delivery records, with
 * StatusDto-wrapped results.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Ef;
using LanroNix.Model.Dto;

namespace Lanronix.SivitCare.Api.Services.Contracts;

public interface IDrugDeliverySvc
{
    /// <summary>
    /// Lists deliveries by preRegisterId; the single-record calls take the delivery's own id
    /// instead.
    /// </summary>
    Task<StatusDto<IEnumerable<DrugDeliveryRes>>> GetAllAsync(int preRegisterId);
    Task<StatusDto<DrugDeliveryRes>> GetByIdAsync(int id);
    Task<StatusDto<DrugDeliveryRes>> AddAsync(DrugDeliveryReq dto);
    Task<StatusDto<DrugDeliveryRes>> UpdateAsync(int id, DrugDeliveryReq dto);
    Task<StatusDto> RemoveAsync(int id);
}
