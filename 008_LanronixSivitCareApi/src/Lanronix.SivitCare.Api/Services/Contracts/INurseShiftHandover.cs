/*
 * Declares the contract for nurse shift handovers: listing by date range, creating, picking up, a
 * delivery check and deletion.
 */
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Base;
using LanroNix.Model.Dto;


namespace Lanronix.SivitCare.Api.Services.Contracts;
public interface INurseShiftHandover
{
    /// <summary>
    /// Both bounds are nullable DateTime values, so a caller may pass null for either end.
    /// </summary>
    Task<StatusDto<IEnumerable<NurseShiftHandoverRes>>> GetNurseShifts(DateTime? startDate, DateTime? endDate);
    Task<StatusDto<NurseShiftHandoverRes>> AddAsync(NurseShiftHandoverReq request);
    /// <summary>
    /// Pickup addresses an existing handover by id, attaches a note and reports the outcome as a
    /// bool.
    /// </summary>
    Task<StatusDto<bool>> NurseShiftPickup(int Id, string Note);
    /// <summary>
    /// Takes only the integer PolserAlt and reports a bool.
    /// </summary>
    Task<StatusDto<bool>> NurseShiftDeliveryControl( int PolserAlt);
    Task<StatusDto<bool>> DeleteAsync(int id);
}
