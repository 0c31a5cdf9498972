/*
 * A generic health check that works with any DbContext type. Options are read per registration
 * name from IOptionsMonitor, so each registration can carry its own service provider and test
 * query. Without a custom query, it asks the database whether it can connect. A true result is
 * Healthy, and false yields the FailureStatus configured on the registration.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Diagnostics.HealthChecks;
using Microsoft.Extensions.Options;

namespace Lanronix.SivitCare.Api.Middleware.HealthChecks;

public class EfCoreHealthCheck<TContext> : IHealthCheck where TContext : DbContext
{
    private static readonly Func<TContext, CancellationToken, Task<bool>> DefaultTestQuery = async (dbContext,
        cancellationToken) => await dbContext.Database.CanConnectAsync(cancellationToken);

    private readonly IOptionsMonitor<EfCoreHealthCheckOptions<TContext>> _options;

    public EfCoreHealthCheck(IOptionsMonitor<EfCoreHealthCheckOptions<TContext>> options)
    {
        _options = options ?? throw new ArgumentNullException(nameof(options));
    }

    public async Task<HealthCheckResult> CheckHealthAsync(HealthCheckContext context,
        CancellationToken cancellationToken = new())
    {
        if (context == null)
            throw new ArgumentNullException(nameof(context));


        return await CheckHealthInternalAsync(context, cancellationToken);
    }

    private async Task<HealthCheckResult> CheckHealthInternalAsync(HealthCheckContext context,
        CancellationToken cancellationToken = new())
    {
        var options = _options.Get(context.Registration.Name);

        var testQuery = options.CustomTestQuery ?? DefaultTestQuery;

        // ServiceProvider must be set in the options for this registration name; otherwise this
        // lookup throws.
        var dbContext = options.ServiceProvider.GetRequiredService<TContext>();
        var result = await testQuery(dbContext, cancellationToken);

        if (result) return HealthCheckResult.Healthy();

        return new HealthCheckResult(context.Registration.FailureStatus);
    }
}

public sealed class EfCoreHealthCheckOptions<TContext> where TContext : DbContext
{
    public ServiceProvider ServiceProvider { get; set; }
    /// <summary>
    /// Optional. When it is null, the CanConnectAsync query is used instead. It should return true
    /// for a healthy database.
    /// </summary>
    public Func<TContext, CancellationToken, Task<bool>> CustomTestQuery { get; set; }
}
