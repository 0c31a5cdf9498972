/*
 * Holds the full policy name, which the handler matches exactly against the user's permission
 * list.
 */
using Microsoft.AspNetCore.Authorization;

namespace Lanronix.SivitCare.Api.Middleware.Permission.Policy;

internal class PermissionRequirement : IAuthorizationRequirement
{
    public PermissionRequirement(string permission)
    {
        Permission = permission;
    }

    public string Permission { get; }
}
