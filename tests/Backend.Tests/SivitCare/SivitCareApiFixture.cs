// SivitCareApiFixture: the SivitCare API (008) running in the test process, started the way its Program.Main starts
// it (Program.CreateHostBuilder, then the host runs: Startup, SeedData), from its own appsettings.json but on a free
// port. It needs PostgreSQL from `bash db/setup.sh`; the C4 stand-in and the auth gateway stand-in are started when
// not running. Token: the one that the auth gateway stand-in signs for the seeded user `demo`.
using System.Text;
using System.Text.Json;
using Backend.Tests.Infrastructure;
using Backend.Tests.Hbys;
using LanroNix.C4Client;
using LanroNix.Extensions.C4DbConnector;
using LanroNix.Model.Enums;
using Lanronix.SivitCare.Ef;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;

namespace Backend.Tests.SivitCare;

/// <summary>The test classes that call the SivitCare API share one running program.</summary>
[CollectionDefinition("SivitCareApi")]
public class SivitCareApiCollection : ICollectionFixture<SivitCareApiFixture>
{
}

public sealed class SivitCareApiFixture : IAsyncLifetime
{
    private IHost _host;

    /// <summary>The program's root address, without a token.</summary>
    public Uri Address { get; private set; }
    public string Token { get; private set; }
    public int UserId { get; private set; }

    public async Task InitializeAsync()
    {
        C4ServerFixture.EnsureStarted();
        Token = await AuthApiFixture.SignInAsync("demo", "demo");
        UserId = ReadUserId(Token);

        string contentRoot = Path.Combine(C4ServerFixture.RepoRoot, "008_LanronixSivitCareApi");
        _host = Lanronix.SivitCare.Api.Program
            .CreateHostBuilder(new[] { "--contentRoot", contentRoot, "--urls", "http://127.0.0.1:0" })
            .Build();
        await _host.StartAsync();

        Address = new Uri(_host.Services.GetRequiredService<IServer>().Features
            .Get<IServerAddressesFeature>()!.Addresses.First() + "/");
        // SignalRSvc connects to the program's own hub at {SivitCare:SignalrUrl}/hubs: point it at this port.
        _host.Services.GetRequiredService<Microsoft.Extensions.Configuration.IConfiguration>()["SivitCare:SignalrUrl"] = Address.ToString().TrimEnd('/');
    }

    public async Task DisposeAsync()
    {
        if (_host != null)
        {
            await _host.StopAsync();
            _host.Dispose();
        }
    }

    public HttpClient NewClient(bool withToken)
    {
        var client = new HttpClient { BaseAddress = Address };
        if (withToken)
            client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", Token);
        return client;
    }

    /// <summary>A context on the database the program uses (its C4 connection for RaldezaSchemaType.Core).</summary>
    public static SivitCareContext NewContext()
    {
        using var c4 = new C4SoapClient(NullLogger<C4SoapClient>.Instance, C4ServerFixture.Settings["Username"],
            C4ServerFixture.Settings["Password"], C4ServerFixture.Host, C4ServerFixture.Port);
        var builder = new DbContextOptionsBuilder<SivitCareContext>();
        builder.UseC4DataInfo(c4.GetConnectionInfoAsync(0, RaldezaSchemaType.Core).Result);
        return new SivitCareContext(builder.Options);
    }

    private static int ReadUserId(string token)
    {
        string payload = token.Split('.')[1].Replace('-', '+').Replace('_', '/');
        payload = payload.PadRight(payload.Length + (4 - payload.Length % 4) % 4, '=');
        using var json = JsonDocument.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(payload)));
        return int.Parse(json.RootElement.EnumerateObject().First(c => c.Name.EndsWith("/nameidentifier")).Value.ToString());
    }
}
