/*
 * Authorization attribute that admits only users in the sysAdmin or admin role.
 */
using Microsoft.AspNetCore.Authorization;

namespace Lanronix.SivitCare.Api.Middleware.Permission.Attributes;

public class AuthorizeAdminAttribute : AuthorizeAttribute
{
    public AuthorizeAdminAttribute()
    {
        Roles = "sysAdmin, admin";
    }
}
