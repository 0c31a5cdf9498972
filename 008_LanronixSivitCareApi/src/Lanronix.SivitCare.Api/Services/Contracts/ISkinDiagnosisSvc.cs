/*
 * Declares create, read, update and remove for SkinDiagnosisDto records, listed per protocolNo and
 * otherwise addressed by record id. Add and update return the resulting DTO.
 */
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using LanroNix.Model.Dto;

#pragma warning disable CS8618
namespace Lanronix.SivitCare.Api.Services.Contracts;

public interface ISkinDiagnosisSvc
{
    Task<StatusDto<IEnumerable<SkinDiagnosisDto>>> GetAllAsync(int protocolNo);
    Task<StatusDto<SkinDiagnosisDto>> GetByIdAsync(int id);
    Task<StatusDto<SkinDiagnosisDto>> AddAsync(SkinDiagnosisReq dto);
    Task<StatusDto<SkinDiagnosisDto>> UpdateAsync(int id, SkinDiagnosisReq dto);
    Task<StatusDto> RemoveAsync(int id);
}
