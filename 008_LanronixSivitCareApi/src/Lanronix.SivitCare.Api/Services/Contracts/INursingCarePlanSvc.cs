/*
 * Declares asynchronous create, read, update and delete for nursing care plans per
 * pre-registration, plus cloning.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using LanroNix.Model.Dto;

namespace Lanronix.SivitCare.Api.Services.Contracts;
public interface INursingCarePlanSvc
{
    Task<StatusDto<IEnumerable<NursingCarePlanRes>>> GetAllAsync(int preRegisterId);
    Task<StatusDto<NursingCarePlanRes>> GetByIdAsync(int id);
    Task<StatusDto<NursingCarePlanRes>> AddAsync(NursingCarePlanReq dto);
    Task<StatusDto<NursingCarePlanRes>> UpdateAsync(int id, NursingCarePlanReq dto);
    Task<StatusDto> RemoveAsync(int id);
    /// <summary>
    /// Cloning takes its own request type, NursingHbysPlaningCloneReq, and returns the resulting
    /// plan.
    /// </summary>
    Task<StatusDto<NursingCarePlanRes>> CloneAsync(NursingHbysPlaningCloneReq req);

}
