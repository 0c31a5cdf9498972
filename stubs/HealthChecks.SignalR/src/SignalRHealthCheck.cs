// Stand-in for AspNetCore.HealthChecks.SignalR (not served here): healthy when a SignalR client can open and close
// a connection to the hub URL.
using HealthChecks.SignalR;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.Diagnostics.HealthChecks;

namespace HealthChecks.SignalR
{
    public class SignalRHealthCheck : IHealthCheck
    {
        private readonly Func<HubConnection> _hubConnectionBuilder;

        public SignalRHealthCheck(Func<HubConnection> hubConnectionBuilder) => _hubConnectionBuilder = hubConnectionBuilder;

        public async Task<HealthCheckResult> CheckHealthAsync(HealthCheckContext context, CancellationToken cancellationToken = default)
        {
            HubConnection connection = null;
            try
            {
                connection = _hubConnectionBuilder();
                await connection.StartAsync(cancellationToken);
                return HealthCheckResult.Healthy();
            }
            catch (Exception ex)
            {
                return new HealthCheckResult(context.Registration.FailureStatus, exception: ex);
            }
            finally
            {
                if (connection != null) await connection.DisposeAsync();
            }
        }
    }
}

namespace Microsoft.Extensions.DependencyInjection
{
    public static class SignalRHealthCheckBuilderExtensions
    {
        public static IHealthChecksBuilder AddSignalRHub(this IHealthChecksBuilder builder, string url,
            string name = "signalr", HealthStatus? failureStatus = null, IEnumerable<string> tags = null,
            TimeSpan? timeout = null)
            => builder.Add(new HealthCheckRegistration(name,
                _ => new SignalRHealthCheck(() => new HubConnectionBuilder().WithUrl(url).Build()),
                failureStatus, tags, timeout));
    }
}
