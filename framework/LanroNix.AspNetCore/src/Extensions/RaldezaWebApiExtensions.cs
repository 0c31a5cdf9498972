// Part of the LanroNix.AspNetCore framework package (not served): written from its callers.
using System.Globalization;
using Asp.Versioning;
using Asp.Versioning.ApiExplorer;
using LanroNix.Model.Exceptions;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Diagnostics;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Localization;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

namespace LanroNix.AspNetCore.Extensions;

/// <summary>
/// The web API set-up that every module shares: controllers (routes <c>api/v{version:apiVersion}/[controller]</c>, see
/// RaldezaControllerBase), API versioning with its explorer, localization, problem details, authentication and
/// authorization, and the middleware pipeline that ends in the controllers.
/// </summary>
public static class RaldezaWebApiExtensions
{
    /// <summary>The request header that carries the culture of the request.</summary>
    public const string CultureHeader = "RaldezaCultureInfo";

    /// <summary>The culture of a request that names none.</summary>
    public const string DefaultCulture = "tr-TR";

    /// <summary>Web host settings of a module: Kestrel without the Server header.</summary>
    public static IWebHostBuilder ConfigureRaldezaWebApi(this IWebHostBuilder builder)
    {
        return builder.ConfigureKestrel(options => options.AddServerHeader = false);
    }

    /// <summary>
    /// The services of a module's web API: controllers, API versioning (default 1.0, URL segment, versions reported
    /// in the answer headers) and its API explorer, localization (IStringLocalizer&lt;T&gt;; the culture from the
    /// <see cref="CultureHeader"/> header, default <see cref="DefaultCulture"/>), problem details, authorization.
    /// </summary>
    public static IServiceCollection ConfigureRaldezaWebApi(this IServiceCollection services, IConfiguration configuration)
    {
        services.AddLocalization();
        services.Configure<RequestLocalizationOptions>(options =>
        {
            options.DefaultRequestCulture = new RequestCulture(DefaultCulture);
            options.AddInitialRequestCultureProvider(new CustomRequestCultureProvider(context =>
            {
                string culture = context.Request.Headers[CultureHeader].ToString();
                return Task.FromResult(string.IsNullOrWhiteSpace(culture) ? null : new ProviderCultureResult(culture));
            }));
        });

        services.AddProblemDetails(options => options.CustomizeProblemDetails = context =>
        {
            if (context.Exception is RaldezaHttpException httpException)
                context.ProblemDetails.Detail = httpException.Message;
            else if (context.Exception != null
                     && context.HttpContext.RequestServices.GetService<IWebHostEnvironment>()?.IsDevelopment() == true)
                context.ProblemDetails.Detail = context.Exception.ToString();
        });

        services.AddControllers();
        services.AddApiVersioning(options =>
            {
                options.DefaultApiVersion = new ApiVersion(1, 0);
                options.AssumeDefaultVersionWhenUnspecified = true;
                options.ReportApiVersions = true;
                options.ApiVersionReader = new UrlSegmentApiVersionReader();
            })
            .AddMvc()
            .AddApiExplorer(options =>
            {
                options.GroupNameFormat = "'v'VVV";
                options.SubstituteApiVersionInUrl = true;
            });

        services.AddCors();
        services.AddAuthorization();
        services.AddHttpContextAccessor();
        return services;
    }

    /// <summary>
    /// The pipeline of a module's web API: errors and bodiless error answers as problem details (a
    /// RaldezaHttpException with its own status), request localization, routing, CORS (the endpoints' own policies), authentication, authorization,
    /// and the controllers. <paramref name="apiVersionProvider"/> describes the versions the controllers declare.
    /// </summary>
    public static IApplicationBuilder UseRaldezaWebApi(this IApplicationBuilder app, IWebHostEnvironment env,
        IApiVersionDescriptionProvider apiVersionProvider)
    {
        app.UseExceptionHandler(new ExceptionHandlerOptions
        {
            StatusCodeSelector = exception => exception is RaldezaHttpException httpException
                ? (int)httpException.StatusCode
                : StatusCodes.Status500InternalServerError
        });
        app.UseStatusCodePages();
        app.UseRequestLocalization();
        app.UseRouting();
        app.UseCors();
        app.UseAuthentication();
        app.UseAuthorization();
        app.UseEndpoints(endpoints => endpoints.MapControllers());
        return app;
    }
}
