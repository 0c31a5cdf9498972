/*
 * Sets up dependency injection and the request pipeline for the inpatient web API.
 * ConfigureServices reads the "inpatient" configuration section, registers shared platform
 * services, authorization and the inpatient database context, and adds this module's services.
 */
using LanroNix.AspNetCore.Extensions;
using LanroNix.AspNetCore.Hbys.Extensions;
using LanroNix.AspNetCore.Hbys.Options;
using LanroNix.Inpatient.Api.Options;
using LanroNix.Inpatient.Api.Services;
using LanroNix.Inpatient.Api.Services.Contracts;
using LanroNix.Inpatient.Ef;
using LanroNix.Model.Enums;
using Microsoft.AspNetCore.Mvc.ApiExplorer;

namespace LanroNix.Inpatient.Api;

public class Startup
{
    /// <summary>
    /// Stays unassigned until ConfigureServices runs, so reading it before then gives null despite
    /// the non-null declaration.
    /// </summary>
    private inpatientOptions _options = null!;

    public Startup(IConfiguration configuration)
    {
        Configuration = configuration;
    }

    private IConfiguration Configuration { get; }

    // This method gets called by the runtime. Use this method to add services to the container.
    public void ConfigureServices(IServiceCollection services)
    {
        _options = new inpatientOptions();
        // Fills the local copy right away, so settings are usable here before the container is
        // built.
        Configuration.Bind("inpatient", _options);
        // Registered as named options, so consumers must ask for the name "inpatient" to get these
        // values.
        services.Configure<inpatientOptions>("inpatient", Configuration.GetSection("inpatient"));
        services.ConfigureRaldezaWebApi(Configuration);
        services.AddHbysCoreServices(Configuration);
        services.AddHbysAuthorization(Configuration);
        services.AddRaldezaDbContext<InpatientContext>(RaldezaSchemaType.Inpatient);

        // Scoped lifetime gives one instance per request scope, shared by everything resolved
        // within that request.
        services.AddScoped<IOrderIslemSvc, OrderIslemSvc>();
        services.AddScoped<IStoreSvc, StoreSvc>();
        services.AddScoped<IKullaniciSvc, KullaniciSvc>();
        services.AddScoped<IProductSvc, ProductSvc>();
        services.AddScoped<IPConstantsSvc, PConstantsSvc>();
        services.AddScoped<IPatientSvc, PatientSvc>();
        services.AddScoped<IBatchRequestSvc, BatchRequestSvc>();
    }

    // This method gets called by the runtime. Use this method to configure the HTTP request pipeline.
    public void Configure(IApplicationBuilder app, IWebHostEnvironment env, IApiVersionDescriptionProvider apiVerProv)
    {
        app.UseRaldezaWebApi(env, apiVerProv);
    }
}
