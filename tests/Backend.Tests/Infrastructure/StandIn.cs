// StandIn: makes sure a stand-in of stubs/ (stubs/<Name>/<Name>.csproj) answers on its port of 127.0.0.1.
//
// The first call for a name checks whether something already listens on the port (e.g. run.sh started the
// stand-in); if not, it starts `dotnet stubs/<Name>/bin/<Debug|Release>/net10.0/<Name>.dll` (building it first when
// the dll is missing), waits until the port answers, and stops that process when the test run ends.
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Net.Sockets;

namespace Backend.Tests.Infrastructure;

public static class StandIn
{
    private static readonly ConcurrentDictionary<string, object> Locks = new();
    private static readonly ConcurrentDictionary<string, bool> Ready = new();

    public static void EnsureStarted(string name, int port)
    {
        lock (Locks.GetOrAdd(name, _ => new object()))
        {
            if (Ready.ContainsKey(name) || IsListening(port))
            {
                Ready[name] = true;
                return;
            }

            string dir = Path.Combine(C4ServerFixture.RepoRoot, "stubs", name);
#if DEBUG
            const string configuration = "Debug";
#else
            const string configuration = "Release";
#endif
            string dll = Path.Combine(dir, "bin", configuration, "net10.0", name + ".dll");
            if (!File.Exists(dll))
                Run("dotnet", $"build \"{Path.Combine(dir, name + ".csproj")}\" -c {configuration} -v q", dir);

            var output = new ConcurrentQueue<string>();
            var process = Process.Start(new ProcessStartInfo("dotnet", $"\"{dll}\"")
            {
                WorkingDirectory = dir,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false
            })!;
            process.OutputDataReceived += (_, e) => { if (e.Data != null) output.Enqueue(e.Data); };
            process.ErrorDataReceived += (_, e) => { if (e.Data != null) output.Enqueue(e.Data); };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            AppDomain.CurrentDomain.ProcessExit += (_, _) =>
            {
                try
                {
                    if (!process.HasExited)
                        process.Kill(entireProcessTree: true);
                }
                catch (InvalidOperationException)
                {
                }
            };

            var deadline = DateTime.UtcNow.AddSeconds(60);
            while (!IsListening(port))
            {
                if (process.HasExited || DateTime.UtcNow > deadline)
                    throw new InvalidOperationException($"The stand-in {name} did not start:\n" + string.Join("\n", output));
                Thread.Sleep(200);
            }

            Ready[name] = true;
        }
    }

    private static bool IsListening(int port)
    {
        try
        {
            using var client = new TcpClient();
            return client.ConnectAsync("127.0.0.1", port).Wait(TimeSpan.FromSeconds(1)) && client.Connected;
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
}
