/*
 * Registers an EF Core database health check for a chosen DbContext type, with an optional custom
 * test query.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Lanronix.SivitCare.Api.Middleware.HealthChecks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Diagnostics.HealthChecks;

namespace Lanronix.SivitCare.Api.Utils.Extensions;

public static class HealthChecksBuilderEfCoreExtensions
{
    public static IHealthChecksBuilder AddDbContextCheck<TContext>(this IHealthChecksBuilder builder,
        string name = null, HealthStatus? failureStatus = default, IEnumerable<string> tags = null,
        Func<TContext, CancellationToken, Task<bool>> customTestQuery = null, ServiceProvider sProvider = null)
        where TContext : DbContext
    {
        if (builder == null)
            throw new ArgumentNullException(nameof(builder));

        // The check name defaults to the context type name and also names the options instance
        // that the check reads.
        if (name == null)
            name = typeof(TContext).Name;

        if (customTestQuery != null)
        {
            // Options are configured only when a custom query is given, and the passed provider is
            // stored alongside it.
            builder.Services.Configure<EfCoreHealthCheckOptions<TContext>>(name, options =>
            {
                options.CustomTestQuery = customTestQuery;
                options.ServiceProvider = sProvider;
            });
        }

        // Without tags the check gets an empty list, which places it on the untagged /hcsystem
        // endpoint.
        return builder.AddCheck<EfCoreHealthCheck<TContext>>(name, failureStatus, tags ?? Array.Empty<string>());
    }
}
