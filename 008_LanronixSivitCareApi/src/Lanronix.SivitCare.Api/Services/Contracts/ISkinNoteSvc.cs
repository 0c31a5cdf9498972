/*
 * Declares read, add, update and remove for SkinNoteDto records. Listing is per protocolNo, single
 * records are addressed by id, and writes return the note.
 */
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using LanroNix.Model.Dto;

#pragma warning disable CS8618
namespace Lanronix.SivitCare.Api.Services.Contracts;

public interface ISkinNoteSvc
{
    Task<StatusDto<IEnumerable<SkinNoteDto>>> GetAllAsync(int protocolNo);
    Task<StatusDto<SkinNoteDto>> GetByIdAsync(int id);
    Task<StatusDto<SkinNoteDto>> AddAsync(SkinNoteReq dto);
    Task<StatusDto<SkinNoteDto>> UpdateAsync(int id, SkinNoteReq dto);
    Task<StatusDto> RemoveAsync(int id);
}
