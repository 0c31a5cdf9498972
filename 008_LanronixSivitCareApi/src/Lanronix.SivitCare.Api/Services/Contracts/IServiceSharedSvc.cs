/*
 * Declares adding a service for a patient and a check call. Both take the same
 * PatientServiceAddingReq but return different response DTOs.
 */
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Response.Hizmet;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using LanroNix.Model.Dto;

#pragma warning disable CS8618
namespace Lanronix.SivitCare.Api.Services.Contracts;

public interface IServiceSharedSvc
{
    Task<StatusDto<CevapHizmetIslemeDto>> AddAsync(PatientServiceAddingReq dto);
    Task<StatusDto<CevapHizmetIslemeKuralKontrolDto>> CheckAsync(PatientServiceAddingReq dto);
}
