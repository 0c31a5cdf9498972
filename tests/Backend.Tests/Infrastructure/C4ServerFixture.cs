// C4ServerFixture: makes sure the C4 stand-in (stubs/C4Server) answers on http://127.0.0.1:5101/C4Servis.
//
// Use it as IClassFixture<C4ServerFixture> (or call C4ServerFixture.EnsureStarted()); StandIn starts it when nothing
// listens on 127.0.0.1:5101 (e.g. run.sh started the stand-in already). The stand-in answers from its own
// stubs/C4Server/appsettings.json, which is also read here: `Settings` gives its C4Server section (institution code,
// culture, ...) and `Configuration` holds `LanroNix:Hbys:C4Server` {Host, Port, Username, Password} pointing at it,
// the way the programs' appsettings do. PostgreSQL is not started here: run `bash db/setup.sh` first.
using Microsoft.Extensions.Configuration;

namespace Backend.Tests.Infrastructure;

/// <summary>
/// xUnit builds one instance per test class that uses it as a class fixture, and the constructor's
/// EnsureStarted call is the only work it does.
/// </summary>
public sealed class C4ServerFixture
{
    public const string Host = "127.0.0.1";
    public const int Port = 5101;

    public C4ServerFixture()
    {
        EnsureStarted();
    }

    /// <summary>The root of the repository (the folder holding Backend.sln).</summary>
    public static string RepoRoot { get; } = FindRepoRoot();

    /// <summary>The stand-in's own settings: section "C4Server" of stubs/C4Server/appsettings.json.</summary>
    public static IConfigurationSection Settings { get; } = new ConfigurationBuilder()
        .AddJsonFile(Path.Combine(RepoRoot, "stubs", "C4Server", "appsettings.json"))
        .Build().GetSection("C4Server");

    /// <summary>`LanroNix:Hbys:C4Server` {Host, Port, Username, Password} pointing at the stand-in.</summary>
    public static IConfiguration Configuration { get; } = new ConfigurationBuilder()
        .AddInMemoryCollection(new Dictionary<string, string>
        {
            ["LanroNix:Hbys:C4Server:Host"] = Host,
            ["LanroNix:Hbys:C4Server:Port"] = Port.ToString(),
            ["LanroNix:Hbys:C4Server:Username"] = Settings["Username"],
            ["LanroNix:Hbys:C4Server:Password"] = Settings["Password"]
        })
        .Build();

    public static void EnsureStarted() => StandIn.EnsureStarted("C4Server", Port);

    /// <summary>
    /// RepoRoot is set from this in its static initializer, which runs before those of Settings and
    /// Configuration because it is declared above them. Declared below them, it would still be null
    /// when Settings builds its path.
    /// </summary>
    private static string FindRepoRoot()
    {
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        // Walks up from the test output folder, so the nearest ancestor holding Backend.sln wins.
        // The loop ends with null at the drive root, and then this throws.
        while (dir != null && !File.Exists(Path.Combine(dir.FullName, "Backend.sln")))
            dir = dir.Parent;
        return dir?.FullName ?? throw new InvalidOperationException("Backend.sln not found above " + AppContext.BaseDirectory);
    }
}
