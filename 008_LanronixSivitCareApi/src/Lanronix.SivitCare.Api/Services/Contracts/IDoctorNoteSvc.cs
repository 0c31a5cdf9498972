/*
 * Doctor-note contract per pre-registration: listing, latest note, clinical note text, lookup by
 * id, and add, update and remove declared directly rather than through ICommonSvc.
 */
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Lanronix.SivitCare.Api.Services.Contracts
{
  public interface IDoctorNoteSvc
  {
    Task<StatusDto<IEnumerable<DoctorNoteDto>>> GetAllAsync(int preRegisterId);
    /// <summary>
    /// Returns the DoctorNoteDto itself, not a StatusDto, so callers get no status wrapper around
    /// the latest note.
    /// </summary>
    Task<DoctorNoteDto> GetLastAsync(int preRegisterId);
    /// <summary>
    /// The clinical note comes back as a string inside a StatusDto.
    /// </summary>
    Task<StatusDto<string>> ClinicalNoteAsync(int preRegisterId);
    Task<StatusDto<DoctorNoteDto>> GetByIdAsync(int id);
    Task<StatusDto<DoctorNoteDto>> AddAsync(DoctorNoteReq dto);
    Task<StatusDto<DoctorNoteDto>> UpdateAsync(int id, DoctorNoteReq dto);
    Task<StatusDto> RemoveAsync(int id);
  }
}
