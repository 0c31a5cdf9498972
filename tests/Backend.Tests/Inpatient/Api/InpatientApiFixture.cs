// InpatientApiFixture: the Inpatient API (005) running in the test process, started the way its Program.Main starts
// it (Program.CreateHostBuilder, then the host runs), from its own appsettings.json but on a free port. It needs
// PostgreSQL from `bash db/setup.sh`; the C4 stand-in and the auth gateway stand-in are started when not running.
// Requests carry the token that the auth gateway stand-in signs for the seeded user `demo`.
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Reflection;
using System.Text;
using System.Text.Json;
using Backend.Tests.Infrastructure;
using LanroNix.C4Client;
using LanroNix.Extensions.C4DbConnector;
using LanroNix.Inpatient.Ef;
using LanroNix.Model.Enums;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;

namespace Backend.Tests.Inpatient.Api;

/// <summary>
/// xUnit calls InitializeAsync once before the first test of a class using this fixture, and
/// DisposeAsync after its last test.
/// </summary>
public sealed class InpatientApiFixture : IAsyncLifetime
{
    private IHost _host;

    public HttpClient Client { get; private set; }
    public int UserId { get; private set; }
    public int InstitutionId { get; private set; }

    public async Task InitializeAsync()
    {
        C4ServerFixture.EnsureStarted();
        string token = await Backend.Tests.Hbys.AuthApiFixture.SignInAsync("demo", "demo");
        // UserId and InstitutionId come from the token, so rows a test inserts for them belong to
        // the signed-in user.
        ReadClaims(token);

        // 005 Program.Main: RaldezaHostRunner.RunWebApi(CreateHostBuilder(args)).
        var createHostBuilder = typeof(LanroNix.Inpatient.Api.Program)
            .GetMethod("CreateHostBuilder", BindingFlags.NonPublic | BindingFlags.Static)!;
        // With the API project folder as content root, the host reads that project's
        // appsettings.json, not the copy in the test output folder.
        string contentRoot = Path.Combine(C4ServerFixture.RepoRoot, "005_LanroNixInpatientApi");
        // CreateHostBuilder is not public, hence reflection. Port 0 lets the OS pick a free port,
        // so runs never collide on a fixed one.
        var builder = (IHostBuilder)createHostBuilder.Invoke(null,
            new object[] { new[] { "--contentRoot", contentRoot, "--urls", "http://127.0.0.1:0" } })!;
        _host = builder.Build();
        await _host.StartAsync();

        // With port 0, the real address is known only after StartAsync has bound the server.
        string address = _host.Services.GetRequiredService<IServer>().Features
            .Get<IServerAddressesFeature>()!.Addresses.First();
        // The trailing slash keeps relative paths such as "Patient/1" under api/v1/. Without it,
        // Uri resolution would replace the "v1" segment.
        Client = new HttpClient { BaseAddress = new Uri(address + "/api/v1/") };
        Client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
    }

    public async Task DisposeAsync()
    {
        // Both can be null when InitializeAsync threw before setting them.
        Client?.Dispose();
        if (_host != null)
        {
            await _host.StopAsync();
            _host.Dispose();
        }
    }

    /// <summary>A context on the database the program uses (its C4 connection for RaldezaSchemaType.Inpatient),
    /// for the rows a test inserts.</summary>
    public InpatientContext NewContext()
    {
        // The client is disposed once the connection info has been read. The info is awaited with
        // .Result because this method is synchronous.
        using var c4 = new C4SoapClient(NullLogger<C4SoapClient>.Instance, C4ServerFixture.Settings["Username"],
            C4ServerFixture.Settings["Password"], C4ServerFixture.Host, C4ServerFixture.Port);
        var builder = new DbContextOptionsBuilder<InpatientContext>();
        builder.UseC4DataInfo(c4.GetConnectionInfoAsync(0, RaldezaSchemaType.Inpatient).Result);
        return new InpatientContext(builder.Options);
    }

    /// <summary>Gives the signed-in user the order permission (ORDER_YETKI 3) once, whichever test asks first.</summary>
    public async Task GrantOrderPermissionAsync()
    {
        await using var context = NewContext();
        // ON CONFLICT makes repeated calls leave ORDER_YETKI at 3 instead of failing on the
        // KULLANICI_KODU key. This needs a unique constraint on that column. {0} is sent as a
        // parameter, not spliced into the SQL.
        await context.Database.ExecuteSqlRawAsync("INSERT INTO \"KULLANICI_YETKI_TANIMLARI\" (\"KULLANICI_KODU\", \"ORDER_YETKI\") " +
            "VALUES ({0}, 3) ON CONFLICT (\"KULLANICI_KODU\") DO UPDATE SET \"ORDER_YETKI\" = 3", UserId);
    }

    public async Task<T> GetJsonAsync<T>(string path)
    {
        var response = await Client.GetAsync(path);
        // Putting the status and body in the message shows why a request failed, not only that it
        // did.
        Assert.True(response.IsSuccessStatusCode, $"{path}: {(int)response.StatusCode} {await response.Content.ReadAsStringAsync()}");
        return await response.Content.ReadFromJsonAsync<T>(JsonOptions);
    }

    /// <summary>
    /// Web defaults match property names case-insensitively and read camelCase JSON.
    /// </summary>
    public static JsonSerializerOptions JsonOptions { get; } = new(JsonSerializerDefaults.Web);

    /// <summary>A name no other row has.</summary>
    public static string Unique(string prefix) => prefix + "-" + Guid.NewGuid().ToString("N")[..10];

    private void ReadClaims(string token)
    {
        // The JWT payload is base64url, so '-' and '_' go back to '+' and '/' for
        // Convert.FromBase64String.
        string payload = token.Split('.')[1].Replace('-', '+').Replace('_', '/');
        // Pads to a multiple of 4. For example, length 22 gives (4 - 2) % 4 = 2, so "==" is added;
        // length 24 gives (4 - 0) % 4 = 0, so nothing is added.
        payload = payload.PadRight(payload.Length + (4 - payload.Length % 4) % 4, '=');
        using var json = JsonDocument.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(payload)));
        foreach (var claim in json.RootElement.EnumerateObject())
        {
            // Claim types are long URIs and are matched by their ending, spelled exactly as the
            // token has them. A claim that is absent leaves its id at 0.
            if (claim.Name.EndsWith("/nameidentifier"))
                UserId = int.Parse(claim.Value.ToString());
            else if (claim.Name.EndsWith("/InstutionId"))
                InstitutionId = int.Parse(claim.Value.ToString());
        }
    }
}
