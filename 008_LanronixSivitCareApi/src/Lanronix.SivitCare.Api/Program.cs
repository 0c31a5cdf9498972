/*
 * Starts the web API by building a default generic host that adds module configuration and uses
 * Startup for the web host, then passes that builder to RaldezaHostRunner.RunWebApi to run.
 */
using LanroNix.AspNetCore;
using LanroNix.AspNetCore.Extensions;
using LanroNix.AspNetCore.Hbys.Extensions;
using LanroNix.AspNetCore.Hbys.Options;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;

namespace Lanronix.SivitCare.Api;

public static class Program
{
    public static void Main(string[] args)
    {
        RaldezaHostRunner.RunWebApi(CreateHostBuilder(args), null);
    }

    public static IHostBuilder CreateHostBuilder(string[] args) =>
        Host.CreateDefaultBuilder(args)
            .ConfigureAppConfiguration((context, builder) =>
            {
                builder.AddModuleConfiguration(context,
                    options =>
                    {
                        options.Code = 1001145;
                        options.Name = "LanroNix SivitCare Module";
                        options.Developer = "Alex Morgan";
                    });
            })
            .ConfigureWebHostDefaults(webBuilder =>
            {
                // With startup error capture on, an exception thrown while the server starts is
                // caught and reported by the host instead of ending the process at once.
                webBuilder.CaptureStartupErrors(true);
                webBuilder.UseStartup<Startup>();
                webBuilder.ConfigureRaldezaWebApi();
            });
}
