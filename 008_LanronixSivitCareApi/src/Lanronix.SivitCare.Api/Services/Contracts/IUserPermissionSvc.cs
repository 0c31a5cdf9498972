/*
 * Declares permission operations returning ValueTask-wrapped StatusDto results: the permission
 * types, a user's permissions as strings, and adding or removing one permission for a user.
 */
using Lanronix.SivitCare.Api.Model.Dto;
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;

namespace Lanronix.SivitCare.Api.Services.Contracts;

public interface IUserPermissionSvc
{
    ValueTask<StatusDto<IEnumerable<PermissionTypeDto>>> GetTypesAsync();
    ValueTask<StatusDto<IEnumerable<string>>> GetAllAsync(int? userid = null);
    ValueTask<StatusDto> AddAsync(UserPermissionReq req);
    ValueTask<StatusDto> RemoveAsync(int userId, int permissionId);
}
