/*
 * Declares three yes/no alert checks for one pre-registration, each returning StatusDto<bool>.
 */
using LanroNix.Model.Dto;

namespace Lanronix.SivitCare.Api.Services.Contracts;
public interface IPatientAlertsSvc
{
    Task<StatusDto<bool>> HasVAP(int preRegisterId);
    Task<StatusDto<bool>> HasSepsis(int preRegisterId);
    Task<StatusDto<bool>> HasSepticShock(int preRegisterId);
}
