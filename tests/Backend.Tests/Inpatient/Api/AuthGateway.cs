// AuthGateway: the auth gateway stand-in (stubs/AuthApi, http://127.0.0.1:5102/auth) for the Inpatient API tests.
// When nothing listens on 127.0.0.1:5102 it starts the stand-in's dll (building it first when missing) and stops it
// when the test run ends; SignInAsync returns the JWT that the stand-in issues for a user of the database.
using System.Diagnostics;
using System.Net.Http.Json;
using System.Net.Sockets;
using Backend.Tests.Infrastructure;

namespace Backend.Tests.Inpatient.Api;

public static class AuthGateway
{
    public const int Port = 5102;
    private static readonly object Lock = new();
    private static Process _process;

    public static async Task<string> SignInAsync(string username, string password)
    {
        EnsureStarted();
        using var client = new HttpClient { BaseAddress = new Uri($"http://127.0.0.1:{Port}/auth/") };
        var response = await client.PostAsJsonAsync("api/v1/session/login", new { username, password });
        response.EnsureSuccessStatusCode();
        var login = await response.Content.ReadFromJsonAsync<LoginToken>(InpatientApiFixture.JsonOptions);
        return login!.Token;
    }

    private static void EnsureStarted()
    {
        lock (Lock)
        {
            if (IsListening())
                return;
            string dir = Path.Combine(C4ServerFixture.RepoRoot, "stubs", "AuthApi");
#if DEBUG
            const string configuration = "Debug";
#else
            const string configuration = "Release";
#endif
            string dll = Path.Combine(dir, "bin", configuration, "net10.0", "AuthApi.dll");
            if (!File.Exists(dll))
                Process.Start(new ProcessStartInfo("dotnet", $"build \"{Path.Combine(dir, "AuthApi.csproj")}\" -c {configuration} -v q")
                    { WorkingDirectory = dir })!.WaitForExit();
            _process = Process.Start(new ProcessStartInfo("dotnet", $"\"{dll}\"")
                { WorkingDirectory = dir, RedirectStandardOutput = true, RedirectStandardError = true })!;
            _process.OutputDataReceived += (_, _) => { };
            _process.ErrorDataReceived += (_, _) => { };
            _process.BeginOutputReadLine();
            _process.BeginErrorReadLine();
            AppDomain.CurrentDomain.ProcessExit += (_, _) =>
            {
                if (!_process.HasExited)
                    _process.Kill(entireProcessTree: true);
            };
            var deadline = DateTime.UtcNow.AddSeconds(60);
            while (!IsListening())
            {
                if (_process.HasExited || DateTime.UtcNow > deadline)
                    throw new InvalidOperationException("The auth gateway stand-in did not start.");
                Thread.Sleep(200);
            }
        }
    }

    private static bool IsListening()
    {
        try
        {
            using var client = new TcpClient();
            return client.ConnectAsync("127.0.0.1", Port).Wait(TimeSpan.FromSeconds(1)) && client.Connected;
        }
        catch (Exception)
        {
            return false;
        }
    }

    private sealed class LoginToken
    {
        public string Token { get; set; }
    }
}
