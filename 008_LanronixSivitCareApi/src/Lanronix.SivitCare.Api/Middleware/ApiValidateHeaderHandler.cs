/*
 * Acts as an outgoing HttpClient handler that forwards the caller's bearer token. A request that
 * already carries an Authorization header is sent unchanged; otherwise the access token stored by
 * the incoming request's Bearer authentication is copied onto it.
 */
using System.Net.Http.Headers;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Http;

namespace Lanronix.SivitCare.Api.Middleware;

public class ApiValidateHeaderHandler : DelegatingHandler
{
    private readonly IHttpContextAccessor _httpContextAccessor;

    public ApiValidateHeaderHandler(IHttpContextAccessor httpContextAccessor)
    {
        _httpContextAccessor = httpContextAccessor;
    }

    protected override async Task<HttpResponseMessage> SendAsync(
        HttpRequestMessage request, CancellationToken cancellationToken)
    {
        if (request.Headers.Contains(name: "Authorization"))
            return await base.SendAsync(request, cancellationToken);

        // Relies on a current HttpContext, which exists only while an incoming request is being
        // handled.
        var token = await _httpContextAccessor.HttpContext.GetTokenAsync(scheme: "Bearer",
            tokenName: "access_token");

        request.Headers.Authorization = new AuthenticationHeaderValue(scheme: "Bearer", parameter: token);
        return await base.SendAsync(request, cancellationToken);
    }
}
