/*
 * Builds a generic host with default configuration, adds module configuration that identifies this
 * module by its constant code and display name, and hands the builder to a runner that starts the
 * web API. The web host takes its services and request pipeline from Startup.
 */
using LanroNix.AspNetCore;
using LanroNix.AspNetCore.Extensions;
using LanroNix.AspNetCore.Hbys.Extensions;
using LanroNix.AspNetCore.Hbys.Options;
using LanroNix.Inpatient.Api.Constants;

namespace LanroNix.Inpatient.Api;

public class inpatientRes
{
    public inpatientRes()
    {
    }
}

public static class Program
{
    public static void Main(string[] args)
    {
        RaldezaHostRunner.RunWebApi(CreateHostBuilder(args));
    }

    private static IHostBuilder CreateHostBuilder(string[] args) => Host
        .CreateDefaultBuilder(args)
        .ConfigureAppConfiguration((context, builder) =>
        {
            builder.AddModuleConfiguration(context, options =>
            {
                options.Code = inpatientConstants.ModuleCode;
                options.Name = "LanroNix inpatient Module";
                options.Developer = "Alex Morgan";
            });
        })
        .ConfigureWebHostDefaults(webBuilder =>
        {
            // Turning on startup error capture makes the web host catch exceptions thrown while
            // Startup runs instead of letting them end the process at once.
            webBuilder.CaptureStartupErrors(true)
                .UseStartup<Startup>()
                .ConfigureRaldezaWebApi();
        });
}
