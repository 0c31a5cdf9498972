/*
 * Reports Healthy only when HealthzAsync on the auth service returns "healthy" in any letter case;
 * any other answer becomes Unhealthy, with that text appended to the message.
 */
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using Microsoft.Extensions.Diagnostics.HealthChecks;

namespace Lanronix.SivitCare.Api.Middleware.HealthChecks;

public class AuthApiHealthCheck : IHealthCheck
{
    private readonly IHbysAuthSvc _auth;

    public AuthApiHealthCheck(IHbysAuthSvc authSvc)
    {
        _auth = authSvc;
    }

    public async Task<HealthCheckResult> CheckHealthAsync(HealthCheckContext context,
        CancellationToken cancellationToken = new())
    {
        var response = await _auth.HealthzAsync();

        return "healthy".Equals(response.ToLowerInvariant())
            ? HealthCheckResult.Healthy()
            : HealthCheckResult.Unhealthy("Auth service sick. " + response);
    }
}
