/*
 * Wires the HBYS module into dependency injection. AddHbysCoreServices registers scoped core
 * services, the application HbysContext through AddRaldezaDbContext, a singleton AuditContext
 * factory, the two audit interceptors, post-configure steps, and HbysOptions bound from
 * 'LanroNix:Hbys'. AddRaldezaDbContext builds each context's options from connection info fetched
 * through IC4SoapClient and attaches the audit interceptors, so those interceptors must already be
 * registered, as AddHbysCoreServices does. AddHbysAuthorization sets up JWT bearer authentication
 * whose token-validated step checks the auth service's health, the session and the module grant,
 * and it also adds the HbysDefault and PwdReset policies.
 */
using System.Configuration;
using System.Security.Claims;
using System.ServiceModel;
using LanroNix.AspNetCore.Extensions;
using LanroNix.AspNetCore.Hbys.Attributes;
using LanroNix.AspNetCore.Hbys.Audit;
using LanroNix.AspNetCore.Hbys.Configurations;
using LanroNix.AspNetCore.Hbys.Conventions;
using LanroNix.AspNetCore.Hbys.Options;
using LanroNix.AspNetCore.Hbys.Services;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.AspNetCore.Hbys.Services.Proxy;
using LanroNix.C4Client;
using LanroNix.Extensions.C4DbConnector;
using LanroNix.Model.Enums;
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace LanroNix.AspNetCore.Hbys.Extensions;

/// <summary>
/// IServiceCollection için yardımcı metotlar
/// </summary>
public static class ServiceCollectionExtensions
{
    /// <summary>
    /// Yönetici panel servislerinin uygulamaya eklenmesini sağlar.
    /// Ayarlar 'appsettings.json' dosyasındaki 'LanroNix:Hbys' bölümünden okunur.
    /// </summary>
    public static IServiceCollection AddHbysCoreServices(this IServiceCollection services, IConfiguration configuration)
    {
        // Fails before any registration, so a null configuration never leaves a partly filled
        // collection.
        if (configuration is null)
            throw new ArgumentNullException(nameof(configuration));

        // Core services are scoped, one instance per request. HbysContext uses NoTracking, so
        // entities it reads must be attached before changes are saved. The interceptors registered
        // below are resolved with GetRequiredService when a context is created.
        services
            // Core Services
            .AddScoped<IConstantsCoreSvc, ConstantsCoreSvc>()
            .AddScoped<ICurrentUserSvc, CurrentUserSvc>()
            .AddScoped<IConstantsSvc, ConstantsSvc>()
            .AddScoped<IProgramConstantsSvc, ProgramConstantsSvc>()
            .AddScoped<IProgramConstantsCoreSvc, ProgramConstantsCoreSvc>()
            .AddScoped<IParametersSvc, ParametersSvc>()
            .AddScoped<ICultureSvc, CultureSvc>()
            .AddScoped<IEmailSvc, EmailSvc>()

            .AddScoped<IC4SoapClient, C4SoapClientProxy>()

            .AddRaldezaDbContext<Ef.HbysContext>(
                builderAction: builder => builder.UseQueryTrackingBehavior(QueryTrackingBehavior.NoTracking),
                schemaType: RaldezaSchemaType.Default,
                dataIndex: 0)

            // AuditContext
            .AddDbContextFactory<AuditContext>((provider, builder) =>
            {
                // Same Default schema and data index 0 as HbysContext. A singleton factory can be
                // injected into singletons, which a scoped DbContext cannot.
                builder.UseC4Server(RaldezaSchemaType.Default, 0);
                builder.UseChangeTrackingProxies(useChangeTrackingProxies: false);
            }, ServiceLifetime.Singleton)

            // Interceptors
            .AddSingleton<AuditSaveChangesInterceptor>()
            .AddSingleton<AuditDbTransactionInterceptor>()

            // Post Configurations
            .AddSingleton<IPostConfigureOptions<JwtBearerOptions>, ConfigureJwtBearerOptions>()
            .AddSingleton<IPostConfigureOptions<RequestLocalizationOptions>, ConfigureRequestLocalizationOptions>()
            .AddSingleton<IPostConfigureOptions<HbysOptions>, ConfigureHbysOptions>()

            // Core Options
            .Configure<HbysOptions>(configuration.GetSection("LanroNix:Hbys"))

            // default service
            .AddHttpContextAccessor()
            .AddMemoryCache();

        return services;
    }

    /// <summary>
    /// Verilen şema ve veri indeksine göre bağlantı bilgisini C4 üzerinden alan DbContext ekler.
    /// </summary>
    public static IServiceCollection AddRaldezaDbContext<TContext>(this IServiceCollection services,
        RaldezaSchemaType schemaType = RaldezaSchemaType.Default,
        int dataIndex = 0)
        where TContext : DbContext
    {
        // Passes a null builder action; the null-conditional call in the overload below turns it
        // into a no-op.
        return services.AddRaldezaDbContext<TContext>(null, schemaType, dataIndex);
    }

    /// <summary>
    /// Uygulamanın kendi context'ini ekler; bağlantı bilgisi C4 üzerinden alınır, audit interceptor'ları eklenir.
    /// </summary>
    public static IServiceCollection AddRaldezaDbContext<TContext>(this IServiceCollection services,
        Action<DbContextOptionsBuilder> builderAction,
        RaldezaSchemaType schemaType = RaldezaSchemaType.Default,
        int dataIndex = 0)
        where TContext : DbContext
    {
        // The lambda runs when the context's options are built, with the current scope's provider,
        // so connection info is fetched then, not at registration.
        return services.AddDbContext<TContext>(
            (provider, builder) =>
            {
                // GetService gives null when IC4SoapClient is not registered, and null is then
                // passed to UseC4DataInfo. Result blocks the calling thread until the connection
                // info arrives.
                var dataInfo = provider.GetService<IC4SoapClient>()?
                    .GetConnectionInfoAsync(dataIndex, schemaType)
                    .Result;
                builder.UseC4DataInfo(dataInfo);

                // Interceptors are added before builderAction, so the caller's action runs last,
                // as AddHbysCoreServices does with NoTracking.
                builder.AddInterceptors(provider.GetRequiredService<AuditSaveChangesInterceptor>());
                builder.AddInterceptors(provider.GetRequiredService<AuditDbTransactionInterceptor>());
                builderAction?.Invoke(builder);
            });
    }

    /// <summary>
    /// Configures the named ModuleOptions instance 'LanroNix:Hbys:Module'; the token validator
    /// reads this same name when the 'LanroNix:Hbys:Module:Code' setting is missing or not
    /// positive.
    /// </summary>
    public static IServiceCollection ConfigureModuleOptions(
        this IServiceCollection services,
        Action<ModuleOptions> optionsAction)
    {
        return services.Configure("LanroNix:Hbys:Module", optionsAction);
    }

    /// <summary>
    /// Modül tabanlı auth servisi, eklenen modülün erişim kontrolünü sağlar.
    /// Header kısmında 'Authorization' alanında 'Bearer xxxxx' şeklinde gelen token ile oturum ve modül yetkisi kontrol edilir.
    /// </summary>
    public static IServiceCollection AddHbysAuthorization(this IServiceCollection services, IConfiguration configuration, Action<HbysAuthorizationOptions> optionsAction = null)
    {
        // Built and configured once at registration; its CustomTokenValidator decides which
        // token-validated handler every request uses.
        HbysAuthorizationOptions authorizationOptions = new();
        optionsAction?.Invoke(authorizationOptions);

        JwtBearerEvents jwtEvents = new()
        {
            OnChallenge = context =>
            {
                // HandleResponse stops the default challenge response. A body is written only if
                // nothing has been sent and the content type is not already problem+json.
                context.HandleResponse();
                if (!context.Response.HasStarted
                    && (string.IsNullOrWhiteSpace(context.Response.ContentType)
                        || !context.Response.ContentType.Contains("problem+json")))
                {
                    // The title falls back to 'Unauthorized' when no error code is set; the detail
                    // prefers the failure message over the error description.
                    context.HttpContext.WriteProblemDetailsAsync(StatusCodes.Status401Unauthorized, context.Error ?? HttpStatusCode.Unauthorized.ToString(), null, context.AuthenticateFailure?.Message ?? context.ErrorDescription);
                }

                return Task.CompletedTask;
            },
            OnAuthenticationFailed = context =>
            {
                context.HttpContext.WriteProblemDetailsAsync(StatusCodes.Status401Unauthorized, context.Exception?.Message ?? HttpStatusCode.Unauthorized.ToString(), null, null);
                return Task.CompletedTask;
            },
            OnForbidden = context =>
            {
                context.HttpContext.WriteProblemDetailsAsync(StatusCodes.Status403Forbidden, HttpStatusCode.Forbidden.ToString());
                return Task.CompletedTask;
            },
            OnTokenValidated = authorizationOptions.CustomTokenValidator
        };

        // HbysAuthSvc is registered and the built-in check installed only when no custom validator
        // is given; a supplied validator replaces all checks below.
        if (authorizationOptions.CustomTokenValidator == null)
        {
            services.AddScoped<IHbysAuthSvc, HbysAuthSvc>();
            jwtEvents.OnTokenValidated = async context =>
            {
                var authService = context.HttpContext.RequestServices.GetRequiredService<IHbysAuthSvc>();
                var authParam = context.Request.Headers["Authorization"].ToString();
                // Takes the part after the first space, e.g. 'Bearer abc' gives 'abc', the raw
                // token sent to the auth service.
                var token = authParam.Split(" ")[1];

                // Health Çek, isActive Çek
                try
                {
                    var healthy = await authService.HealthzAsync();
                    // Any case of 'healthy' passes, e.g. 'Healthy'. Empty text, other text or an
                    // exception fails the request and reports the service address.
                    if (string.IsNullOrWhiteSpace(healthy) || !"healthy".Equals(healthy.ToLowerInvariant()))
                    {
                        context.Fail(new CommunicationException($"Auth API is not healthy! Current URL is {authService.BaseAddress}"));
                        return;
                    }
                }
                catch (Exception e)
                {
                    context.Fail(new CommunicationException($"Auth API is not healthy! Current URL is {authService.BaseAddress}\n{e.Message}"));
                    return;
                }

                var activeStatus = await authService.IsActiveAsync(token);
                if (!activeStatus.IsSuccess)
                {
                    context.Fail(new UnauthorizedAccessException("Auth API: Session not active. " + activeStatus.Msg));
                    return;
                }

                // Endpoints marked with HbysDontCheckModulePermissions skip only the module grant
                // check; the health and session checks still apply.
                var dontCheckModulePermissions = context.HttpContext.GetEndpoint()?.Metadata.GetMetadata<HbysDontCheckModulePermissions>();
                if (dontCheckModulePermissions != null)
                    return;

                // A positive setting wins; GetValue gives 0 when it is missing, so the named
                // ModuleOptions is used. E.g. no setting and Code 12 gives 12; if both are 0, an
                // exception is thrown rather than a failed request.
                var moduleCode = configuration.GetValue<int>("LanroNix:Hbys:Module:Code");
                if (moduleCode <= 0)
                    moduleCode = context.HttpContext.RequestServices.GetRequiredService<IOptionsMonitor<ModuleOptions>>().Get("LanroNix:Hbys:Module").Code;
                if (moduleCode <= 0)
                    throw new ConfigurationErrorsException("Module code not set in Startup.cs!\nYou should add this ConfigureModuleOptions method and configure your module!");

                // Grant Kontrolü. Sonuçtaki 'Success' alanına göre işlem kararı
                var grantStatus = await authService.IsUserGrantedToModuleAsync(token, moduleCode);
                if (!grantStatus.IsSuccess)
                    context.Fail(new UnauthorizedAccessException($"Auth API: You have not granted to access this module {moduleCode}. {grantStatus.Msg}"));
            };
        }

        // MVC gets AddHbysAuthorizeFiltersActionConvention, applied to actions while the
        // application model is built.
        services
            .AddMvc(o => o.Conventions.Add(new AddHbysAuthorizeFiltersActionConvention()));

        // JWT bearer is the default for both authenticate and challenge, so the events above
        // handle requests that name no scheme.
        services.AddAuthentication(opt =>
        {
            opt.DefaultAuthenticateScheme = JwtBearerDefaults.AuthenticationScheme;
            opt.DefaultChallengeScheme = JwtBearerDefaults.AuthenticationScheme;
        }).AddJwtBearer(opt =>
        {
            // Only the events are set here; when AddHbysCoreServices is also called, its
            // ConfigureJwtBearerOptions post-configures these options afterwards.
            opt.Events = jwtEvents;
        });

        services.AddAuthorization(opt =>
        {
            // Admits authenticated JWT users unless they carry the PwdReset decision claim or the
            // guest role; e.g. an authenticated guest is still denied.
            opt.AddPolicy(
                "HbysDefault",
                policy =>
                {
                    policy.AuthenticationSchemes = new List<string>()
                    {
                        JwtBearerDefaults.AuthenticationScheme
                    };
                    policy.RequireAuthenticatedUser();
                    policy.RequireAssertion(context =>
                    {
                        if (context.User.HasClaim(ClaimTypes.AuthorizationDecision, "PwdReset") ||
                            context.User.HasClaim(ClaimTypes.Role, "guest"))
                        {
                            return false;
                        }

                        return true;
                    });
                }
            );

            // Admits only tokens carrying the PwdReset decision claim, the same tokens HbysDefault
            // turns away.
            opt.AddPolicy(
                "PwdReset",
                policy =>
                {
                    policy.AuthenticationSchemes = new List<string>()
                    {
                        JwtBearerDefaults.AuthenticationScheme
                    };
                    policy.RequireAuthenticatedUser();
                    policy.RequireClaim(ClaimTypes.AuthorizationDecision, "PwdReset");
                }
            );
        });

        return services;
    }
}
