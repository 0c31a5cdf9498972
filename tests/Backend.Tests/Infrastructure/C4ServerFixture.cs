// C4ServerFixture: makes sure the C4 stand-in (stubs/C4Server) answers on http://127.0.0.1:5101/C4Servis.
//
// Use it as IClassFixture<C4ServerFixture> (or call C4ServerFixture.EnsureStarted()). The first use checks whether
// something already listens on 127.0.0.1:5101 (e.g. run.sh started the stand-in); if not, it starts
// `dotnet stubs/C4Server/bin/<Debug|Release>/net10.0/C4Server.dll` (building it first when the dll is missing),
// waits until the port answers, and stops that process when the test run ends. The stand-in answers from its own
// stubs/C4Server/appsettings.json, which is also read here: `Settings` gives its C4Server section (institution code,
// culture, ...) and `Configuration` holds `LanroNix:Hbys:C4Server` {Host, Port, Username, Password} pointing at it,
// the way the programs' appsettings do. PostgreSQL is not started here: run `bash db/setup.sh` first.
using System.Diagnostics;
using System.Net.Sockets;
using Microsoft.Extensions.Configuration;

namespace Backend.Tests.Infrastructure;

public sealed class C4ServerFixture
{
    public const string Host = "127.0.0.1";
    public const int Port = 5101;

    private static readonly object Lock = new();
    private static Process _process;
    private static bool _ready;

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

    public static void EnsureStarted()
    {
        lock (Lock)
        {
            if (_ready || IsListening())
            {
                _ready = true;
                return;
            }

            string stubDir = Path.Combine(RepoRoot, "stubs", "C4Server");
#if DEBUG
            const string configuration = "Debug";
#else
            const string configuration = "Release";
#endif
            string dll = Path.Combine(stubDir, "bin", configuration, "net10.0", "C4Server.dll");
            if (!File.Exists(dll))
                Run("dotnet", $"build \"{Path.Combine(stubDir, "C4Server.csproj")}\" -c {configuration} -v q", stubDir);

            var output = new System.Collections.Concurrent.ConcurrentQueue<string>();
            var start = new ProcessStartInfo("dotnet", $"\"{dll}\"")
            {
                WorkingDirectory = stubDir,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false
            };
            _process = Process.Start(start)!;
            _process.OutputDataReceived += (_, e) => { if (e.Data != null) output.Enqueue(e.Data); };
            _process.ErrorDataReceived += (_, e) => { if (e.Data != null) output.Enqueue(e.Data); };
            _process.BeginOutputReadLine();
            _process.BeginErrorReadLine();
            AppDomain.CurrentDomain.ProcessExit += (_, _) => Stop();

            var deadline = DateTime.UtcNow.AddSeconds(60);
            while (!IsListening())
            {
                if (_process.HasExited || DateTime.UtcNow > deadline)
                    throw new InvalidOperationException("The C4 stand-in did not start:\n" + string.Join("\n", output));
                Thread.Sleep(200);
            }

            _ready = true;
        }
    }

    private static void Stop()
    {
        try
        {
            if (_process is { HasExited: false })
                _process.Kill(entireProcessTree: true);
        }
        catch (InvalidOperationException)
        {
        }
    }

    private static bool IsListening()
    {
        try
        {
            using var client = new TcpClient();
            return client.ConnectAsync(Host, Port).Wait(TimeSpan.FromSeconds(1)) && client.Connected;
        }
        catch (Exception)
        {
            return false;
        }
    }

    private static void Run(string file, string args, string dir)
    {
        using var p = Process.Start(new ProcessStartInfo(file, args) { WorkingDirectory = dir, UseShellExecute = false })!;
        p.WaitForExit();
        if (p.ExitCode != 0)
            throw new InvalidOperationException($"{file} {args} failed ({p.ExitCode})");
    }

    private static string FindRepoRoot()
    {
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (dir != null && !File.Exists(Path.Combine(dir.FullName, "Backend.sln")))
            dir = dir.Parent;
        return dir?.FullName ?? throw new InvalidOperationException("Backend.sln not found above " + AppContext.BaseDirectory);
    }
}
