// HbysTestHost: a small web API host built with the framework and 001/004 extensions the way 005 and 008 build
// theirs (Host.CreateDefaultBuilder, AddModuleConfiguration, UseStartup + ConfigureRaldezaWebApi, a Startup calling
// ConfigureRaldezaWebApi/AddHbysCoreServices/AddHbysAuthorization/AddHbysUserAuthSvc and UseRaldezaWebApi), on
// 127.0.0.1 with a free port. The C4 stand-in and the auth gateway stand-in are started when not running;
// PostgreSQL comes from `bash db/setup.sh`. TestDb runs the tests' own SQL on the database that C4 names.
using System.Net.Http.Json;
using Asp.Versioning.ApiExplorer;
using Backend.Tests.Infrastructure;
using LanroNix.AspNetCore.Extensions;
using LanroNix.AspNetCore.Hbys.Extensions;
using LanroNix.C4Client;
using LanroNix.EntityFrameworkCore.Extensions;
using LanroNix.Extensions.C4DbConnector;
using LanroNix.Hbys.UserAuth.Extensions;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Backend.Tests.Hbys;

/// <summary>
/// A real Kestrel host on a loopback port, reached through Client, with Services for resolving
/// services directly.
/// </summary>
public sealed class HbysTestHost : IAsyncDisposable
{
    /// <summary>A module code that the auth gateway stand-in grants (stubs/AuthApi/appsettings.json).</summary>
    public const int GrantedModule = 1001114;

    private readonly IHost _host;

    private HbysTestHost(IHost host, Uri address)
    {
        _host = host;
        Client = new HttpClient { BaseAddress = address };
    }

    public HttpClient Client { get; }

    public IServiceProvider Services => _host.Services;

    /// <summary>The framework alone (LanroNix.AspNetCore), without 001: no database, no authentication.</summary>
    public static Task<HbysTestHost> StartFrameworkAsync() => StartAsync(typeof(FrameworkStartup), 0);

    /// <summary>The framework with 001 and 004, for a module of the given code.</summary>
    public static Task<HbysTestHost> StartHbysAsync(int moduleCode = GrantedModule)
    {
        C4ServerFixture.EnsureStarted();
        AuthApiFixture.EnsureStarted();
        return StartAsync(typeof(HbysStartup), moduleCode);
    }

    /// <summary>
    /// moduleCode 0 skips AddModuleConfiguration; StartFrameworkAsync uses this.
    /// </summary>
    private static async Task<HbysTestHost> StartAsync(Type startup, int moduleCode)
    {
        var host = Host.CreateDefaultBuilder()
            .ConfigureAppConfiguration((context, builder) =>
            {
                // The in-memory values below are added after the C4 configuration, so they win
                // over it on the same key.
                builder.AddConfiguration(C4ServerFixture.Configuration);
                builder.AddInMemoryCollection(new Dictionary<string, string>
                {
                    ["LanroNix:Hbys:GatewayUrl"] = AuthApiFixture.GatewayUrl,
                    // Over any "Urls" of an appsettings.json that a referenced program leaves in the test output.
                    ["urls"] = "http://127.0.0.1:0",
                    ["Logging:LogLevel:Default"] = "Warning"
                });
                if (moduleCode > 0)
                    builder.AddModuleConfiguration(context, options =>
                    {
                        options.Code = moduleCode;
                        options.Name = "Backend.Tests module";
                        options.Developer = "Backend.Tests";
                    });
            })
            .ConfigureWebHostDefaults(web => web
                .UseStartup(startup)
                .ConfigureRaldezaWebApi()
                .UseUrls("http://127.0.0.1:0"))
            .Build();
        // The real port is known only once the server has started, because port 0 lets the system
        // pick a free one.
        await host.StartAsync();
        string address = host.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>()!.Addresses.First();
        return new HbysTestHost(host, new Uri(address));
    }

    /// <summary>
    /// The client is disposed first, then the host is stopped before it is disposed.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        Client.Dispose();
        await _host.StopAsync();
        _host.Dispose();
    }

    // The test project also references the programs; their controllers stay out of these hosts.
    private static void OnlyTheseControllers(IServiceCollection services) =>
        services.AddControllers().ConfigureApplicationPartManager(manager =>
        {
            // ToList takes a copy because parts are removed from the same list. Only the test
            // assembly's part is kept.
            foreach (var part in manager.ApplicationParts.Where(p => p.Name != typeof(HbysTestHost).Assembly.GetName().Name).ToList())
                manager.ApplicationParts.Remove(part);
        });

    /// <summary>
    /// No 001 services are registered here, so this host needs neither the database nor the
    /// gateway.
    /// </summary>
    private class FrameworkStartup
    {
        public FrameworkStartup(IConfiguration configuration) => Configuration = configuration;

        private IConfiguration Configuration { get; }

        public void ConfigureServices(IServiceCollection services)
        {
            services.ConfigureRaldezaWebApi(Configuration);
            OnlyTheseControllers(services);
        }

        public void Configure(IApplicationBuilder app, IWebHostEnvironment env, IApiVersionDescriptionProvider apiVerProv) =>
            app.UseRaldezaWebApi(env, apiVerProv);
    }

    private class HbysStartup
    {
        public HbysStartup(IConfiguration configuration) => Configuration = configuration;

        private IConfiguration Configuration { get; }

        public void ConfigureServices(IServiceCollection services)
        {
            // 004's user auth is registered after 001's core services and authorization.
            services.ConfigureRaldezaWebApi(Configuration)
                .AddHbysCoreServices(Configuration)
                .AddHbysAuthorization(Configuration)
                .AddHbysUserAuthSvc();
            OnlyTheseControllers(services);
        }

        public void Configure(IApplicationBuilder app, IWebHostEnvironment env, IApiVersionDescriptionProvider apiVerProv) =>
            app.UseRaldezaWebApi(env, apiVerProv);
    }
}

/// <summary>Runs the tests' own SQL on the database that the C4 stand-in names (schema Default).</summary>
public static class TestDb
{
    /// <summary>
    /// Lazy fetches the connection info from C4 once per test run, blocking, on the first use of
    /// TestDb.
    /// </summary>
    private static readonly Lazy<DbContextOptions> Options = new(() =>
    {
        C4ServerFixture.EnsureStarted();
        using var c4 = new C4SoapClient(NullLogger<C4SoapClient>.Instance, C4ServerFixture.Configuration);
        return new DbContextOptionsBuilder().UseC4DataInfo(c4.GetConnectionInfoAsync().GetAwaiter().GetResult()).Options;
    });

    /// <summary>A key no seed row uses (tests make their own rows).</summary>
    public static int NewId() => Random.Shared.Next(1_000_000, 2_000_000_000);

    public static async Task ExecAsync(string sql, params object[] values)
    {
        // A new context for every statement, so no tracked state carries over between calls.
        await using var context = new DbContext(Options.Value);
        await context.Database.ExecuteSqlRawAsync(sql, values);
    }

    public static async Task<object> ScalarAsync(string sql, params object[] values)
    {
        await using var context = new DbContext(Options.Value);
        // The values are named p0, p1, … and the SQL refers to them as @p0, @p1. ExecAsync uses
        // {0}, {1} instead.
        var names = values.Select((_, i) => "p" + i).ToArray();
        return await context.Database.SqlScalarAsync(sql, names, values);
    }
}

/// <summary>
/// Makes sure the auth gateway stand-in (stubs/AuthApi) answers on 127.0.0.1:5102, starting its dll when nothing
/// listens there (and stopping it when the test run ends); signs users in through it.
/// </summary>
public static class AuthApiFixture
{
    public const int Port = 5102;
    public static readonly string GatewayUrl = $"http://127.0.0.1:{Port}";

    public static async Task<string> SignInAsync(string username, string password, int departmentId = 0)
    {
        EnsureStarted();
        // The trailing "/" makes the relative login path append to "auth/" instead of replacing
        // it.
        using var client = new HttpClient { BaseAddress = new Uri(GatewayUrl + "/auth/") };
        var response = await client.PostAsJsonAsync("api/v1/session/login", new { username, password, departmentId });
        // A failed sign-in throws here, so a test stops before it sends any request.
        response.EnsureSuccessStatusCode();
        return (await response.Content.ReadFromJsonAsync<Dictionary<string, object>>())!["token"].ToString();
    }

    public static void EnsureStarted()
    {
        // This starts C4 as well, so callers of SignInAsync need no other setup.
        C4ServerFixture.EnsureStarted();
        StandIn.EnsureStarted("AuthApi", Port);
    }
}
