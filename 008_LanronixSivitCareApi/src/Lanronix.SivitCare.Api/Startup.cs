/*
 * Sets up the web API's services and request pipeline. ConfigureServices registers CORS, SignalR,
 * response caching, both database contexts, auth, controllers with their filters, an outbound HTTP
 * client, and optional health checks and Redis cache. Configure then wires CORS, caching, and the
 * controller and hub endpoints, and seeds data. Settings come from the "SivitCare" configuration
 * section, which is both bound once into a local object and registered as options.
 */
using FluentValidation;
using FluentValidation.AspNetCore;
using LanroNix.AspNetCore.Extensions;
using LanroNix.AspNetCore.Hbys.Extensions;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.C4Client;
using LanroNix.Hbys.UserAuth.Extensions;
using Lanronix.SivitCare.Api.Middleware;
using Lanronix.SivitCare.Api.Middleware.ActionFilter;
using Lanronix.SivitCare.Api.Options;
using Lanronix.SivitCare.Api.Services;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Api.Utils.Extensions;
using Lanronix.SivitCare.Ef;
using LanroNix.Model.Enums;
using LanroNix.Utils.Extensions;
using Microsoft.Extensions.Configuration;
using System.Text.Json;
using Microsoft.AspNetCore.Cors.Infrastructure;
using Microsoft.AspNetCore.Mvc.ApiExplorer;
using Microsoft.AspNetCore.ResponseCaching;
using Microsoft.AspNetCore.SignalR;

namespace Lanronix.SivitCare.Api;

public class Startup
{
    private const string ConfigurationKey = "SivitCare";

    public Startup(IConfiguration configuration) => Configuration = configuration;

    private IConfiguration Configuration { get; }

    public void ConfigureServices(IServiceCollection services)
    {
        services.AddCors(options =>
        {
            options.DefaultPolicyName = "AllowAllOrigins";
            options.AddPolicy("AllowAllOrigins",builder =>
            {
                builder.AllowAnyOrigin()
                    .AllowAnyMethod()
                    .AllowAnyHeader()
                    .DisallowCredentials()
                    .WithExposedHeaders("X-Pagination");
            });
        });

        var opts = new SivitCareOptions();
        // This local copy is only used inside this method, for the HTTP client base address and
        // the health-check switch; the options registered below are separate.
        Configuration.Bind(ConfigurationKey, opts);
        services.AddHttpContextAccessor();
        services.AddResponseCaching();
        
        services.AddSignalR(o =>
        {
            // Detailed errors send exception messages from hub methods to the connected clients.
            o.EnableDetailedErrors = true;
        });

        services.Configure<SivitCareOptions>(Configuration.GetSection(ConfigurationKey))
            .ConfigureRaldezaWebApi(Configuration)
            .AddHbysCoreServices(Configuration)
            .AddHbysAuthorization(Configuration)
            .AddRaldezaDbContext<SivitCareContext>(RaldezaSchemaType.Core)
            .AddRaldezaDbContext<DocContext>(RaldezaSchemaType.Logger)
            .AddHbysUserAuthSvc()
            .AddPermissionAuthorization()
            .AddSivitCareSvc();
        
        // Controller JSON uses camelCase names, e.g. a PatientId property is written as patientId.
        services.AddControllers(options =>
                {
                    // Order int.MinValue puts this filter before every other filter; the next one,
                    // at int.MinValue + 1, runs right after it.
                    options.Filters.Add<ApiActionFilter>(int.MinValue);
                    options.Filters.Add<ModelStateFeatureActionFilter>(-2147483647);
                })
            .AddJsonOptions(options => options.JsonSerializerOptions.PropertyNamingPolicy = JsonNamingPolicy.CamelCase);

        // These three services are created once and shared by all requests for the app's lifetime.
        services.AddSingleton<IC4SoapClient, C4SoapClient>();
        services.AddSingleton<IFcmService, FcmService>();
        services.AddSingleton<ISignalRSvc, SignalRSvc>();

        services.AddFluentValidation(s => { s.RegisterValidatorsFromAssemblyContaining<Startup>(); });

        // Add Middlewares
        services.AddTransient<ApiValidateHeaderHandler>();
        services.AddHttpClient("karmedapi", c =>
        {
            // This runs whenever a "karmedapi" client is created, so a missing or malformed
            // LanronixApiUrl throws at that point, not at startup.
            c.BaseAddress = new Uri(opts.LanronixApiUrl);
            // 600 seconds means a call may wait up to ten minutes before it times out.
            c.Timeout = TimeSpan.FromSeconds(600);
        }).AddHttpMessageHandler<ApiValidateHeaderHandler>();

        if (opts.UseHeathCheck)
        {
            services.AddLanroNixHealthChecks(opts);
        }
        
        var redisServerUrl = Configuration["RedisCacheServerUrl"];
        // If RedisCacheServerUrl is missing or blank, no Redis cache is registered here.
        if (!string.IsNullOrWhiteSpace(redisServerUrl))
        {
            services.AddStackExchangeRedisCache(options =>
            {
                options.Configuration = redisServerUrl;
            });
        }
    }

    public void Configure(IApplicationBuilder app, IWebHostEnvironment env,
        IApiVersionDescriptionProvider apiVerProv)
    {
        app.UseCors("AllowAllOrigins");
        app.UseRaldezaWebApi(env, apiVerProv);
        app.UseResponseCaching();


        app.UseEndpoints(endpoints =>
        {
            endpoints.MapControllers();

            // The hub at /hubs has its own policy: it accepts any origin and also allows
            // credentials. Because credentials cannot be combined with a wildcard origin,
            // SetIsOriginAllowed echoes the caller's origin back.
            endpoints.MapHub<SivitCareHub>("/hubs").RequireCors(builder =>
            {
                builder.AllowAnyMethod();
                builder.AllowAnyHeader();
                builder.SetIsOriginAllowed(_ => true);
                builder.AllowCredentials();
            });
            
            endpoints.MapHealthChecksUI();
        });
        
        
        app.UseLanroNixHealthCheck();
        app.SeedData();
    }
}
