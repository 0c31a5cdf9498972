/*
 * Declares user lookups: a filtered paged search, a list by DoctorAndNurseType, a fetch by id, and
 * the active user's type.
 */
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Enums;

namespace Lanronix.SivitCare.Api.Services.Contracts;

public interface IUserSvc
{
    Task<StatusDto<PagedListDto<UserDto>>> GetSearchAsync(UserFilterReq filter);
    Task<StatusDto<IEnumerable<UserDto>>> GetAllAsync(DoctorAndNurseType type);
    Task<StatusDto<UserDto>> GetUserByIdAsync(int id);
    /// <summary>
    /// Unlike the other members, this returns the type directly rather than a StatusDto, and null
    /// is a possible result.
    /// </summary>
    Task<DoctorAndNurseType?> GetActiveUserType();
}
