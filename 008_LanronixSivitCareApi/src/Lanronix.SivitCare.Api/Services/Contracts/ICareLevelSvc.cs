/*
 * Care-level records per pre-registration: listing, adding, and checking whether a level was
 * selected and whether a sub-department requires one.
 */
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Lanronix.SivitCare.Api.Services.Contracts;

public interface ICareLevelSvc
{
  Task<StatusDto<IEnumerable<CareLevelRes>>> GetAllAsync(int preRegisterId);
  /// <summary>
  /// Returns a plain bool rather than a StatusDto, so no status message comes with the result.
  /// </summary>
  Task<bool> CheckLevelSelectedAsync(int preRegisterId);
  /// <summary>
  /// Declared here instead of being inherited from ICommonSvc, so this contract has no update or
  /// remove.
  /// </summary>
  Task<StatusDto<CareLevelRes>> AddAsync(CareLevelReq dto);
  Task<StatusDto<bool>> IsCareLevelRequired(int subDepartmentId);
}
