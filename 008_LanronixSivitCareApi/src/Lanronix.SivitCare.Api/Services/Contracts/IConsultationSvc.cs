/*
 * Consultation contract with a filtered listing, lookups by id or latest per pre-registration, an
 * eligibility check, and its own add, update and remove. Those three match ICommonSvc in shape but
 * are declared here, so the interface can't be used where ICommonSvc<ConsultationReq,
 * ConsultationRes> is expected.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;

namespace Lanronix.SivitCare.Api.Services.Contracts
{
  public interface IConsultationSvc
  {
    Task<StatusDto<IEnumerable<ConsultationRes>>> GetAllAsync(ConsultationFilterReq req);
    Task<StatusDto<bool>> IsEhuConsultable(int preRegisterId);
    Task<StatusDto<ConsultationRes>> GetLatestAsync(int preRegisterId);
    Task<StatusDto<ConsultationRes>> GetByIdAsync(int id);
    Task<StatusDto<ConsultationRes>> AddAsync(ConsultationReq dto);
    Task<StatusDto<ConsultationRes>> UpdateAsync(int id, ConsultationReq dto);
    Task<StatusDto> RemoveAsync(int id);
  }
}
