/*
 * Device-data intake contract: it lists TransferDeviceVitalRes items by a string value and accepts
 * vital readings, lab results and alarms, each setter answering with a StatusDto that carries no
 * payload.
 */
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Lanronix.SivitCare.Api.Services.Contracts
{
  public interface IDataTransferSvc
  {
    Task<StatusDto<IEnumerable<TransferDeviceVitalRes>>> DeviceAllAsync(string value);
    Task<StatusDto> SetVitalAsync(VitalTransferReq vitalTransfer);
    Task<StatusDto> SetLabResultAsync(VitalLabResultReq dto);
    Task<StatusDto> SetAlarmAsync(DeviceAlarmReq req);
  }
}
