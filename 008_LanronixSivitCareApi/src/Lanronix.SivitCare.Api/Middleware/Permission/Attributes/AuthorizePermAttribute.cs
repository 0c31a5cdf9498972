/*
 * Builds policy names of the form "permissions.{policy}:{type}", which PermissionPolicyProvider
 * recognises by their prefix. The CrudType overload fills in type from the enum member's
 * description.
 */
using Lanronix.SivitCare.Api.Middleware.Permission.Constants;
using Lanronix.SivitCare.Api.Middleware.Permission.Enums;
using Microsoft.AspNetCore.Authorization;
using LanroNix.Utils.Extensions;

namespace Lanronix.SivitCare.Api.Middleware.Permission.Attributes;

public class AuthorizePermAttribute : AuthorizeAttribute
{
    public AuthorizePermAttribute(string policy, CrudType type)
    {
        Policy = $"{PolicyPerm.Name}.{policy}:{type.GetDescription()}";
    }

    public AuthorizePermAttribute(string policy, string type)
    {
        Policy = $"{PolicyPerm.Name}.{policy}:{type}";
    }
}
