/*
 * Carries an optional callback run on a validated JWT bearer token; it is null by default.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authentication.JwtBearer;

namespace LanroNix.AspNetCore.Hbys.Options;

public class HbysAuthorizationOptions
{
    public Func<TokenValidatedContext, Task>? CustomTokenValidator { get; set; } = null;
}
