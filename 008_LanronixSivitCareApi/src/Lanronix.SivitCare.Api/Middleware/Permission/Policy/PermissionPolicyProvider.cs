/*
 * Creates authorization policies on request. Any name starting with "permissions", in any letter
 * case, gets a new policy that requires an authenticated user plus a PermissionRequirement
 * carrying the whole name. Other names, along with the default and fallback policies, come from a
 * DefaultAuthorizationPolicyProvider built over the same options.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.Options;

namespace Lanronix.SivitCare.Api.Middleware.Permission.Policy;

internal class PermissionPolicyProvider : IAuthorizationPolicyProvider
{
    public PermissionPolicyProvider(IOptions<AuthorizationOptions> options)
    {
        FallbackPolicyProvider = new DefaultAuthorizationPolicyProvider(options);
    }

    private DefaultAuthorizationPolicyProvider FallbackPolicyProvider { get; }

    public async Task<AuthorizationPolicy> GetDefaultPolicyAsync()
    {
        return await FallbackPolicyProvider.GetDefaultPolicyAsync();
    }

    public async Task<AuthorizationPolicy> GetPolicyAsync(string policyName)
    {
        if (!policyName.StartsWith(value: "permissions", StringComparison.OrdinalIgnoreCase))
            return await FallbackPolicyProvider.GetPolicyAsync(policyName);

        // A new policy is built on each call; nothing is cached or registered.
        var policy = new AuthorizationPolicyBuilder();
        policy.RequireAuthenticatedUser();
        policy.AddRequirements(new PermissionRequirement(policyName));
        return policy.Build();
    }

    public async Task<AuthorizationPolicy> GetFallbackPolicyAsync()
    {
        return await FallbackPolicyProvider.GetFallbackPolicyAsync();
    }
}
