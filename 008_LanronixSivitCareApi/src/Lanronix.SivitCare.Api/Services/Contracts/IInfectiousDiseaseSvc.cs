/*
 * Declares the asynchronous create, read, update and remove calls for infectious disease records,
 * with StatusDto-wrapped results.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using LanroNix.Model.Dto;

namespace Lanronix.SivitCare.Api.Services.Contracts;

public interface IInfectiousDiseaseSvc
{
    /// <summary>
    /// Lists by patientId, not by pre-register or protocol number.
    /// </summary>
    Task<StatusDto<IEnumerable<InfectiousDiseaseRes>>> GetAllAsync(int patientId);
    Task<StatusDto<InfectiousDiseaseRes>> GetByIdAsync(int id);
    Task<StatusDto<InfectiousDiseaseRes>> AddAsync(InfectiousDiseaseReq dto);
    Task<StatusDto<InfectiousDiseaseRes>> UpdateAsync(int id, InfectiousDiseaseReq dto);
    Task<StatusDto> RemoveAsync(int id);
}
