/*
 * Reads and manages user permissions. One endpoint reports the caller's own role and permission
 * claims straight from the authenticated principal without calling the service. The others go
 * through IUserPermissionSvc to list a given user's permissions, grant one, revoke one by user and
 * permission id, and list permission types, with the last limited to admin and sysadmin roles.
 * Per-user permissions are reshaped into the same Type/Value pairs the claims endpoint returns.
 */
#region

using System.Linq;
using System.Threading.Tasks;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Services.Contracts;
using LanroNix.AspNetCore.Hbys.Controllers;
using LanroNix.Model.Dto;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

#endregion

namespace Lanronix.SivitCare.Api.Controllers;

public class UserPermissionController : HbysAuthorizedController
{
    private readonly IUserPermissionSvc _permissionSvc;

    public UserPermissionController(IUserPermissionSvc permissionSvc)
    {
        _permissionSvc = permissionSvc;
    }

    [HttpGet]
    public ActionResult GetUserPermissions()
    {
        // Only the two listed claim types pass the filter, and each one becomes an anonymous
        // Type/Value pair. A caller with no such claims gets an empty list with 200.
        var claims = HttpContext.User.Claims
            .Where(w => w.Type == "http://schemas.microsoft.com/ws/2008/06/identity/claims/role" ||
                        w.Type == "https://schemas.microsoft.com/ws/2008/06/identity/claims/permissions")
            .Select(c => new { Type = c.Type, Value = c.Value })
            .ToList();
        return Ok(claims);
    }
    
    [HttpGet("{userId:int}")]
    public async Task<ActionResult> GetUserPermissionsByUserId([FromRoute] int userId)
    {
        var status = await _permissionSvc.GetAllAsync(userId);
        // On failure the service status goes out unchanged. On success each permission value is
        // paired with the permissions claim type, so results "a" and "b" become two Type/Value
        // objects shaped like GetUserPermissions output.
        if (!status.IsSuccess)
            return RaldezaStatus(status);
        var data = status.Result.Select(s => new { Type = "https://schemas.microsoft.com/ws/2008/06/identity/claims/permissions", Value = s });
        return Ok(data);
    }

    [HttpPost]
    public async Task<ActionResult> Create([FromBody] UserPermissionReq dto)
    {
        StatusDto status = await _permissionSvc.AddAsync(dto);
        return RaldezaStatus(status);
    }

    [HttpDelete("{userId:int}/{permissionId:int}")]
    public async Task<ActionResult> Delete([FromRoute]int userId, [FromRoute] int permissionId)
    {
        var status = await _permissionSvc.RemoveAsync(userId, permissionId);
        return RaldezaStatus(status);
    }

    /// <summary>
    /// The comma-separated Roles list lets a caller in either role through.
    /// </summary>
    [Authorize(Roles = "admin, sysadmin")]
    [HttpGet("types")]
    public async Task<ActionResult<IEnumerable<PermissionTypeDto>>> GetPermissionsTypes()
    {
        var status = await _permissionSvc.GetTypesAsync();
        return RaldezaStatus(status);
    }
}
