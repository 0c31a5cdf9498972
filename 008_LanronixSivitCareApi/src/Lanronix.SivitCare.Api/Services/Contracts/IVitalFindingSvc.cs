/*
 * Declares per-patient vital finding operations: the full list, the latest entry, and adding one,
 * where AddAsync returns only a status.
 */
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;

namespace Lanronix.SivitCare.Api.Services.Contracts;

public interface IVitalFindingSvc
{
    Task<StatusDto<IEnumerable<VitalFindingRes>>> GetAllAsync(int patientId);
    Task<StatusDto<VitalFindingRes>> GetLatestAsync(int patientId);
    Task<StatusDto> AddAsync(VitalFindingReq dto);
}
