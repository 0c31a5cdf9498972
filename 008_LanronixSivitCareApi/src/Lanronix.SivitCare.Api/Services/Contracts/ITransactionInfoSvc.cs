/*
 * Declares asynchronous operations for transaction info records, each returned inside a StatusDto
 * wrapper.
 */
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Services.Contracts;

public interface ITransactionInfoSvc
{
    /// <summary>
    /// Listing is filtered by a parent id and a plain int type.
    /// </summary>
    Task<StatusDto<IEnumerable<TransactionInfoRes>>> GetAllAsync(int parentId, int type);
    Task<StatusDto<TransactionInfoRes>> GetByIdAsync(int id);
    Task<StatusDto<TransactionInfoRes>> AddAsync(TransactionInfoReq dto);
    /// <summary>
    /// Removal is keyed by parent id plus code, not by the record id that GetByIdAsync takes.
    /// </summary>
    Task<StatusDto> RemoveAsync(int parentId, int code);
}
