/*
 * Device contract with two GetAllAsync overloads, an infusion list for orders, lookup by id, and
 * add, update and remove, plus summary and per-DeviceType detail views. Add, update and remove
 * match ICommonSvc in shape but are declared here, not inherited.
 */
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Ef.Entities.Enums;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Lanronix.SivitCare.Api.Services.Contracts
{
  public interface IDeviceSvc
  {
      /// <summary>
      /// Selected by its two bool arguments; a call passing a DeviceType binds to the next overload
      /// instead.
      /// </summary>
      Task<StatusDto<IEnumerable<DeviceRes>>> GetAllAsync(bool active, bool notConnected);
      Task<StatusDto<IEnumerable<DeviceRes>>> GetAllAsync(DeviceType typ);
      Task<StatusDto<IEnumerable<DeviceRes>>> GetAllInfusionsForOrder();
      Task<StatusDto<DeviceRes>> GetByIdAsync(int id);
      Task<StatusDto<DeviceRes>> AddAsync(DeviceReq dto);
      Task<StatusDto<DeviceRes>> UpdateAsync(int id, DeviceReq dto);
      Task<StatusDto> RemoveAsync(int id);
      Task<StatusDto<IEnumerable<DeviceSummaryDto>>> SummaryInfoAsync();
      /// <summary>
      /// Detail counterpart of SummaryInfoAsync, narrowed by deviceType.
      /// </summary>
      Task<StatusDto<IEnumerable<DeviceSummaryDetailDto>>> SummaryInfoDetailAsync(DeviceType deviceType);
  }
}
