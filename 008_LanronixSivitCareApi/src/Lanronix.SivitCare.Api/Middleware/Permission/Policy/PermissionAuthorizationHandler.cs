/*
 * Evaluates PermissionRequirement for signed-in users. The admin and sysAdmin roles pass at once.
 * For everyone else, permissions are fetched from IUserPermissionSvc: a failed or null result
 * fails, an empty list succeeds, and otherwise the full policy name must appear in the list as an
 * exact match.
 */
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Services.Contracts;
using Microsoft.AspNetCore.Authorization;

namespace Lanronix.SivitCare.Api.Middleware.Permission.Policy;

internal class PermissionAuthorizationHandler : AuthorizationHandler<PermissionRequirement>
{
    private readonly IUserPermissionSvc _userPermissionSvc;

    public PermissionAuthorizationHandler(IUserPermissionSvc userPermissionSvc)
    {
        _userPermissionSvc = userPermissionSvc;
    }

    protected override async Task HandleRequirementAsync(AuthorizationHandlerContext context,
        PermissionRequirement requirement)
    {
        // Returning without calling Succeed or Fail leaves the requirement unmet, so
        // unauthenticated users are denied unless another handler succeeds.
        if (context.User.Identity is not { IsAuthenticated: true }) return;

        if (context.User.IsInRole(role: "admin") || context.User.IsInRole(role: "sysAdmin"))
        {
            context.Succeed(requirement);
            return;
        }


        var permission = await _userPermissionSvc.GetAllAsync();
        if (!permission.IsSuccess || permission.Result == null)
        {
            context.Fail();
            return;
        }

        if (!permission.Result.Any())
        {
            context.Succeed(requirement);
            return;
        }

        if (permission.Result.Any(a => a == requirement.Permission))
        {
            context.Succeed(requirement);
            return;
        }

        context.Fail();
    }
}
