/*
 * Reads package details and a yes-or-no check by diagnosis id, and submits an approval request.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Ef;
using LanroNix.Model.Dto;

namespace Lanronix.SivitCare.Api.Services.Contracts;

public interface IDssSvc
{
    Task<StatusDto<IEnumerable<DssPackageDetailRes>>> GetPackageDetailByDiagnosisIdAsync(int diagnosisId);
    Task<bool> IsDssByDiagnosisIdAsync(int diagnosisId);
    /// <summary>
    /// Returns a plain Task, so callers get no status value back.
    /// </summary>
    Task ApprovalAsync(DssApprovalReq req);
}
