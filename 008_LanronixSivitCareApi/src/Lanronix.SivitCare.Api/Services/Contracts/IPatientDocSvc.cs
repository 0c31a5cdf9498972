/*
 * Declares the contract for patient documents and their attachments. Documents are listed per
 * patient and pre-registration, and attachments are fetched, added and edited through their own
 * members.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using LanroNix.Model.Dto;

namespace Lanronix.SivitCare.Api.Services.Contracts;
public interface IPatientDocSvc
{
    /// <summary>
    /// Returns documents with full attachment DTOs.
    /// </summary>
    Task<StatusDto<IEnumerable<PatientDocRes<PatientDocAttachmentRes>>>> GetAllAsync(int patientId, int preRegisterId);
    /// <summary>
    /// The same listing with the PatientDocAttachmentWithoutDocRes attachment shape.
    /// </summary>
    Task<StatusDto<IEnumerable<PatientDocRes<PatientDocAttachmentWithoutDocRes>>>> GetAllWithoutDocAsync(int patientId, int preRegisterId);
    Task<StatusDto<PatientDocRes<PatientDocAttachmentRes>>> GetByIdAsync(int id);
    Task<StatusDto<PatientDocRes<PatientDocAttachmentRes>>> AddAsync(PatientDocReq dto);
    /// <summary>
    /// Editing a document uses PatientDocEditReq, not the PatientDocReq used for adding.
    /// </summary>
    Task<StatusDto<PatientDocRes<PatientDocAttachmentRes>>> EditAsync(int id, PatientDocEditReq dto);
    /// <summary>
    /// Attachment lookup uses the attachment's own id, not the document id.
    /// </summary>
    Task<StatusDto<PatientDocAttachmentRes>> GetByAttachIdAsync(int attachId);
    Task<StatusDto<PatientDocAttachmentRes>> AddAttachAsync(PatientDocAttachmentReq dto);
    Task<StatusDto<PatientDocAttachmentRes>> EditAttachAsync(int id, PatientDocAttachmentReq dto);
    /// <summary>
    /// Only whole records are removed through this contract, with no separate attachment removal.
    /// </summary>
    Task<StatusDto> RemoveAsync(int id);
}
