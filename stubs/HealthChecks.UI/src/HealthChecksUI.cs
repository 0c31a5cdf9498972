// Stand-in for AspNetCore.HealthChecks.UI (+ .SQLite.Storage), not served here. The UI path and the API path
// answer with JSON built by calling each configured health endpoint of this same server at request time; the
// last results per endpoint are kept in memory (up to MaximumHistoryEntriesPerEndpoint) instead of SQLite.
using System.Collections.Concurrent;
using System.Text.Json;
using HealthChecks.UI.Configuration;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.DependencyInjection;

namespace HealthChecks.UI.Configuration
{
    public class Settings
    {
        internal List<(string Name, string Uri)> HealthChecks { get; } = new();
        internal string HeaderText { get; private set; } = "Health Checks Status";
        internal int EvaluationTimeInSeconds { get; private set; } = 10;
        internal int MaximumExecutionHistoriesPerEndpoint { get; private set; } = 100;

        public Settings AddHealthCheckEndpoint(string name, string uri)
        {
            HealthChecks.Add((name, uri));
            return this;
        }

        public Settings SetHeaderText(string text)
        {
            HeaderText = string.IsNullOrWhiteSpace(text) ? HeaderText : text;
            return this;
        }

        public Settings SetEvaluationTimeInSeconds(int seconds)
        {
            EvaluationTimeInSeconds = seconds;
            return this;
        }

        public Settings MaximumHistoryEntriesPerEndpoint(int entries)
        {
            MaximumExecutionHistoriesPerEndpoint = entries;
            return this;
        }
    }

    public class Options
    {
        public string UIPath { get; set; } = "/healthchecks-ui";
        public string ApiPath { get; set; } = "/healthchecks-api";
    }
}

namespace HealthChecks.UI.Core
{
    /// <summary>Reads the configured endpoints and keeps their recent results.</summary>
    public class HealthChecksUIStatus
    {
        private readonly Settings _settings;
        private readonly ConcurrentDictionary<string, List<object>> _history = new();

        public HealthChecksUIStatus(Settings settings, string storage)
        {
            _settings = settings;
            Storage = storage;
        }

        public string Storage { get; }

        public async Task<object> ReadAsync(HttpContext context)
        {
            // EvaluationTimeInSeconds only sets the HTTP timeout of each read here, with a floor
            // of 5 seconds; in the library it is the interval at which a background collector
            // polls the endpoints.
            using var client = new HttpClient { Timeout = TimeSpan.FromSeconds(Math.Max(5, _settings.EvaluationTimeInSeconds)) };
            var baseUri = new Uri($"{context.Request.Scheme}://{context.Request.Host}/");
            var results = new List<object>();
            foreach (var (name, uri) in _settings.HealthChecks)
            {
                var target = Uri.TryCreate(uri, UriKind.Absolute, out var absolute) && absolute.Scheme.StartsWith("http") ? absolute : new Uri(baseUri, uri.TrimStart('/'));
                object entry;
                try
                {
                    using var response = await client.GetAsync(target, context.RequestAborted);
                    var body = await response.Content.ReadAsStringAsync(context.RequestAborted);
                    JsonElement? report = null;
                    try { report = JsonDocument.Parse(body).RootElement.Clone(); } catch (JsonException) { }
                    var status = report?.TryGetProperty("status", out var s) == true ? s.ToString() : response.StatusCode.ToString();
                    entry = new { name, uri = target.ToString(), status, onStateFrom = DateTime.Now, entries = report?.TryGetProperty("entries", out var e) == true ? e : (JsonElement?)null };
                }
                catch (Exception ex) when (ex is HttpRequestException or TaskCanceledException)
                {
                    entry = new { name, uri = target.ToString(), status = "Unhealthy", onStateFrom = DateTime.Now, error = ex.Message };
                }

                var history = _history.GetOrAdd(name, _ => new List<object>());
                lock (history)
                {
                    history.Add(entry);
                    if (history.Count > _settings.MaximumExecutionHistoriesPerEndpoint) history.RemoveAt(0);
                }
                results.Add(new { entry, history = history.Count });
            }

            return new { header = _settings.HeaderText, healthChecks = results };
        }
    }
}

namespace Microsoft.Extensions.DependencyInjection
{
    public class HealthChecksUIBuilder
    {
        internal HealthChecksUIBuilder(IServiceCollection services, Settings settings)
        {
            Services = services;
            Settings = settings;
        }

        public IServiceCollection Services { get; }
        internal Settings Settings { get; }
    }

    public static class HealthChecksUIServiceCollectionExtensions
    {
        public static HealthChecksUIBuilder AddHealthChecksUI(this IServiceCollection services, Action<Settings> setupSettings = null)
        {
            var settings = new Settings();
            setupSettings?.Invoke(settings);
            services.AddSingleton(settings);
            services.AddSingleton(sp => new HealthChecks.UI.Core.HealthChecksUIStatus(settings, null));
            return new HealthChecksUIBuilder(services, settings);
        }

        /// <summary>The history stays in memory; the connection string is only recorded.</summary>
        public static HealthChecksUIBuilder AddSqliteStorage(this HealthChecksUIBuilder builder, string connectionString)
        {
            builder.Services.AddSingleton(sp => new HealthChecks.UI.Core.HealthChecksUIStatus(builder.Settings, connectionString));
            return builder;
        }
    }
}

namespace Microsoft.AspNetCore.Builder
{
    public static class HealthChecksUIApplicationBuilderExtensions
    {
        public static IApplicationBuilder UseHealthChecksUI(this IApplicationBuilder app, Action<HealthChecks.UI.Configuration.Options> setupOptions = null)
        {
            var options = new HealthChecks.UI.Configuration.Options();
            setupOptions?.Invoke(options);
            // Answers at UIPath with the same JSON as the API path; the library serves its web UI
            // pages at that path instead.
            return app.Map(options.UIPath, branch => branch.Run(WriteStatusAsync));
        }

        public static IEndpointConventionBuilder MapHealthChecksUI(this IEndpointRouteBuilder endpoints, Action<HealthChecks.UI.Configuration.Options> setupOptions = null)
        {
            var options = new HealthChecks.UI.Configuration.Options();
            setupOptions?.Invoke(options);
            // Maps only ApiPath, while the library's MapHealthChecksUI also maps the UI pages at
            // UIPath.
            return endpoints.MapGet(options.ApiPath, WriteStatusAsync);
        }

        private static async Task WriteStatusAsync(HttpContext context)
        {
            var status = context.RequestServices.GetService<HealthChecks.UI.Core.HealthChecksUIStatus>();
            if (status == null)
            {
                context.Response.StatusCode = StatusCodes.Status404NotFound;
                return;
            }

            context.Response.ContentType = "application/json";
            await JsonSerializer.SerializeAsync(context.Response.Body, await status.ReadAsync(context), cancellationToken: context.RequestAborted);
        }
    }
}
