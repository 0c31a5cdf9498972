/*
 * Contract for DeathRes records, looked up by patient id or by record id. Its add, update and
 * remove match ICommonSvc in shape but are declared directly, so it does not implement that
 * interface.
 */
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using System.Threading.Tasks;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Services.Contracts
{
  public interface IDeathSvc
  {
    Task<StatusDto<DeathRes>> GetByPatientIdAsync(int patientId);
    Task<StatusDto<DeathRes>> GetByIdAsync(int id);
    Task<StatusDto<DeathRes>> AddAsync(DeathReq dto);
    Task<StatusDto<DeathRes>> UpdateAsync(int id, DeathReq dto);
    Task<StatusDto> RemoveAsync(int id);
  }
}
