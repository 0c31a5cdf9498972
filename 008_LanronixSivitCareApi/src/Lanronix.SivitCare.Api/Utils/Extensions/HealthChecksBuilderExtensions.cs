/*
 * Registers the application's health checks and serves them as two JSON endpoints plus a
 * dashboard. Checks tagged tag-sivitcare cover the application and the services it calls: the auth
 * API, the database, the C4 service, the SignalR hub and karmedapi. Untagged checks cover disk and
 * memory. UseLanroNixHealthCheck splits the checks by that tag into /hc and /hcsystem.
 * AddLanroNixHealthChecks works on the service collection, and UseLanroNixHealthCheck works on the
 * application pipeline.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using Lanronix.SivitCare.Api.Middleware.HealthChecks;
using Lanronix.SivitCare.Api.Options;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Diagnostics.HealthChecks;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Diagnostics.HealthChecks;

namespace Lanronix.SivitCare.Api.Utils.Extensions;

public static class HealthChecksBuilderExtensions
{
    /// <summary>
    /// The tag decides which endpoint lists a check: tagged checks go to /hc and untagged ones to
    /// /hcsystem.
    /// </summary>
    private const string TagSivitcare = "tag-sivitcare";

    #region HealthChecksAdding

    public static IHealthChecksBuilder AddLanroNixHealthChecks(this IServiceCollection service,
        SivitCareOptions options)
    {
        // The provider is built from the services registered so far. It is shared by the checks
        // that need configuration, the HTTP client factory or the database context.
        var provider = service.BuildServiceProvider();
        var sivitCareHc = service.AddHealthChecks().AddSivitCareHc();

        var systemHealthChecks = sivitCareHc
            .AddDiskStorageHealthCheck(a => a.AddDrive(@"C:\", 5 * 1024))
            .AddProcessAllocatedMemoryHealthCheck(512)
            .AddC4WindowsServiceHc()
            .AddPrivateMemoryHealthCheck(500 * 1024 * 1024)
            .AddVirtualMemorySizeHealthCheck(1024 * 1024 * 1024)
            .AddAuthServiceHc()
            .AddEfHc(provider)
            .AddC4ServiceHttpStatusHc(provider)
            .AddSignalrHc(options)
            .AddLanroNixApiHc(provider);

        // The dashboard polls both endpoints every 60 seconds, keeps up to 150 history entries per
        // endpoint and stores them in a local SQLite file.
        service.AddHealthChecksUI(settings =>
            {
                settings.AddHealthCheckEndpoint($"SivitCare health checks", $"/hc");
                settings.AddHealthCheckEndpoint($"System health checks", $"/hcsystem");
                settings.SetHeaderText("LanroNix Health Checks Status");
                settings.SetEvaluationTimeInSeconds(60);
                settings.MaximumHistoryEntriesPerEndpoint(150);
            })
            .AddSqliteStorage($"Data Source = healthchecks.db");
        return systemHealthChecks;
    }

    #endregion

    #region UseHealthCheckMap

    public static IApplicationBuilder UseLanroNixHealthCheck(this IApplicationBuilder app)

    {
        app.UseHealthChecks("/hc",
            new HealthCheckOptions()
            {
                Predicate = a => a.Tags.Contains(TagSivitcare),
                ResponseWriter = HealthChecks.UI.Client.UIResponseWriter.WriteHealthCheckUIResponse
            });
        // A check carrying any tag, including a tag other than tag-sivitcare, appears on neither
        // endpoint.
        app.UseHealthChecks("/hcsystem",
            new HealthCheckOptions()
            {
                Predicate = a => a.Tags.Count == 0,
                ResponseWriter = HealthChecks.UI.Client.UIResponseWriter.WriteHealthCheckUIResponse
            });
        app.UseHealthChecksUI(options => { options.UIPath = "/hc-ui"; });
        return app;
    }

    #endregion

    #region HealthCheks

    private static IHealthChecksBuilder AddSivitCareHc(this IHealthChecksBuilder builder)
    {
        // This check always reports Healthy, so it only shows that the application answers.
        return builder.AddCheck("SivitCare", () => HealthCheckResult.Healthy(), new[] { TagSivitcare });
    }

    private static IHealthChecksBuilder AddC4WindowsServiceHc(this IHealthChecksBuilder builder)
    {
        // Adds no check and returns the builder unchanged.
        return builder;
    }

    private static IHealthChecksBuilder AddAuthServiceHc(this IHealthChecksBuilder builder)
    {
        return builder.AddCheck<AuthApiHealthCheck>("authapi", tags: new[] { TagSivitcare });
    }
    private static IHealthChecksBuilder AddEfHc(this IHealthChecksBuilder builder, ServiceProvider provider)
    {
        // A failed connection reports Degraded rather than Unhealthy, and CanConnectAsync serves
        // as the test query.
        return builder.AddDbContextCheck<SivitCareContext>("database", HealthStatus.Degraded, new[] { TagSivitcare },
            async (SivitCareContext context, CancellationToken token) => { return await context.Database.CanConnectAsync(token); }, provider);
    }
    private static IHealthChecksBuilder AddC4ServiceHttpStatusHc(this IHealthChecksBuilder builder, IServiceProvider provider)
    {
        var c4 = provider.GetRequiredService<IConfiguration>().GetSection("LanroNix:Hbys:C4Server");
        var uri = $"http://{c4["Host"]}:{c4["Port"]}/C4Servis";

        return builder.AddUrlGroup(new Uri(uri),"c4servis",tags:new []{TagSivitcare});
    }
    
    
    
    private static IHealthChecksBuilder AddSignalrHc(this IHealthChecksBuilder builder, SivitCareOptions options)
    {
        // The hub address is SignalrUrl with /hubs appended.
        return builder.AddSignalRHub($"{options.SignalrUrl}/hubs", "signalr", tags: new[] { TagSivitcare });
    }

    private static IHealthChecksBuilder AddLanroNixApiHc(this IHealthChecksBuilder builder, IServiceProvider provider)
    {
        return builder.AddCheck("karmedapi", () =>
        {
            var httpClient = provider.GetRequiredService<IHttpClientFactory>().CreateClient("karmedapi");

            // The named client's base address is prefixed to /api/Generic/Version. The call blocks
            // on .Result because the check delegate is synchronous.
            var response = httpClient.GetAsync(httpClient.BaseAddress?.ToString() + "/api/Generic/Version").Result;
            try
            {
                // A non-success status throws HttpRequestException, which becomes Unhealthy with
                // the exception's message. On success, the response body is returned as the
                // "result" data entry.
                response.EnsureSuccessStatusCode();
                return HealthCheckResult.Healthy("", new Dictionary<string, object>()
                {
                    { "result", response.Content?.ReadAsStringAsync().Result }
                });
            }
            catch (HttpRequestException ex)
            {
                return HealthCheckResult.Unhealthy(ex.Message);
            }
        }, tags: new[] { TagSivitcare });
    }

    #endregion
}
