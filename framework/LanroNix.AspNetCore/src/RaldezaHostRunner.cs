// Part of the LanroNix.AspNetCore framework package (not served): written from its callers.
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace LanroNix.AspNetCore;

/// <summary>Builds and runs the web API host of a module.</summary>
public static class RaldezaHostRunner
{
    /// <summary>
    /// Builds the host, gives it to <paramref name="beforeRun"/> (when given) and runs it until shutdown.
    /// A failure while building or starting is logged as critical and ends the process with exit code 1.
    /// </summary>
    public static void RunWebApi(IHostBuilder hostBuilder, Action<IHost> beforeRun = null)
    {
        IHost host = null;
        try
        {
            host = hostBuilder.Build();
            beforeRun?.Invoke(host);
            host.Run();
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            var logger = host?.Services.GetService<ILoggerFactory>()?.CreateLogger(typeof(RaldezaHostRunner));
            if (logger != null)
                logger.LogCritical(ex, "The web API stopped: {Message}", ex.Message);
            else
                Console.Error.WriteLine("The web API stopped: " + ex);
            Environment.ExitCode = 1;
        }
        finally
        {
            host?.Dispose();
        }
    }
}
