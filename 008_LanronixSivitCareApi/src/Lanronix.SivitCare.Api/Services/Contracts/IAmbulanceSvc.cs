/*
 * Ambulance-request contract that adds submission checks, notification, cancellation and
 * transfer-item handling to the common add, update and remove operations. Five of the members
 * declared here take an ambulanceRequestId. NotifyAmbulance returns USSPaketKayitCevap, a type
 * from the UssWcf service-reference namespace, wrapped in a StatusDto.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.UssWcf.ServiceReference;

namespace Lanronix.SivitCare.Api.Services.Contracts
{
  public interface IAmbulanceSvc : ICommonSvc<AmbulanceReq, AmbulanceRes>
  {
    Task<StatusDto<IEnumerable<AmbulanceRes>>> GetAllByPatientId(int patientId);

    Task<StatusDto<AmbulanceSubmissionValidationRes>> AmbulanceSubmissionValidate(int ambulanceRequestId);

    Task<StatusDto<bool>> IsAmbulanceSubmissionCompleted(int ambulanceRequestId);

    Task<StatusDto<USSPaketKayitCevap>> NotifyAmbulance(int ambulanceRequestId);

    Task<StatusDto<string>> CancelAmbulanceNotification(int ambulanceRequestId);

    Task<StatusDto<IEnumerable<SevkBilgileriUssMlzRes>>> GetTransferItems(int ambulanceRequestId);
    Task<StatusDto<SevkBilgileriUssMlzRes>> CreateTransferItem(SevkBilgileriUssMlzReq request);
    /// <summary>
    /// Takes the item's own id rather than the ambulance request id, and returns the item DTO
    /// instead of a bare StatusDto.
    /// </summary>
    Task<StatusDto<SevkBilgileriUssMlzRes>> DeleteTransferItem(int id);
  }
}
