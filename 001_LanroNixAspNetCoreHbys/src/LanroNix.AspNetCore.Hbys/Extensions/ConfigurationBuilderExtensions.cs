/*
 * Registers a ModuleConfigurationSource, built from the host context and an options callback, as a
 * configuration source and returns the same builder so calls can be chained.
 */
using System;
using LanroNix.AspNetCore.Hbys.Configurations;
using LanroNix.AspNetCore.Hbys.Options;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;

namespace LanroNix.AspNetCore.Hbys.Extensions;

public static class ConfigurationBuilderExtensions
{
    public static IConfigurationBuilder AddModuleConfiguration(this IConfigurationBuilder builder,
        HostBuilderContext context, Action<ModuleOptions> optionAction)
    {
        return builder.Add(new ModuleConfigurationSource(context, optionAction));
    }
}
