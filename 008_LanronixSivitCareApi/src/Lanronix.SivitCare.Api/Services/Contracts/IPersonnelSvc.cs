/*
 * Declares personnel lookup: a free-text search returning PersonnelDto items, and a photo fetch
 * keyed by a long citizenId.
 */
using Lanronix.SivitCare.Api.Model.Dto;
using LanroNix.Model.Dto;

#pragma warning disable CS8618
namespace Lanronix.SivitCare.Api.Services.Contracts;

public interface IPersonnelSvc
{
    Task<StatusDto<IEnumerable<PersonnelDto>>> GetSearchAsync(string key);
    Task<StatusDto<byte[]>> GetPhotoAsync(long citizenId);
}
