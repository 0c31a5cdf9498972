/*
 * Post-configures request localization from HbysOptions. The default culture falls back to tr-TR
 * when blank, and the supported cultures come from the active culture list. A provider placed
 * first in the chain reads the culture from a request header.
 */
using System.Globalization;
using LanroNix.AspNetCore.Hbys.Options;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace LanroNix.AspNetCore.Hbys.Configurations;

public class ConfigureRequestLocalizationOptions : IPostConfigureOptions<RequestLocalizationOptions>
{
	private readonly ILogger<ConfigureRequestLocalizationOptions> _logger;
	private readonly HbysOptions _options;
	public ConfigureRequestLocalizationOptions(ILogger<ConfigureRequestLocalizationOptions> logger, IOptions<HbysOptions> options)
	{
		_logger = logger;
		_options = options.Value;
	}
	
	public void PostConfigure(string name, RequestLocalizationOptions options)
	{
		var defaultCulture = _options.DefaultCulture;
		if (string.IsNullOrWhiteSpace(defaultCulture))
			defaultCulture = "tr-TR";
		
		// One CultureInfo per loaded name; the list is empty if no active cultures were read, and
		// an unknown name makes the CultureInfo constructor throw.
		var localCultures = _options.Cultures
			.Select(c => new CultureInfo(c.Name))
			.ToArray();
		
		options.DefaultRequestCulture = new RequestCulture(defaultCulture);
		options.SupportedCultures = localCultures;
		options.SupportedUICultures = localCultures;

		// Extend CultureProvider with header culture  
		options.AddInitialRequestCultureProvider(new CustomRequestCultureProvider(context =>
		{
			// A result is returned even without the header, so the default culture is offered
			// whenever the header is absent.
			if (context.Request.Headers.TryGetValue("RaldezaCultureInfo", out var cultureHeader))
			{
				return Task.Run(() => new ProviderCultureResult(cultureHeader.ToString()));
			}

			return Task.Run(() => new ProviderCultureResult(defaultCulture));
		}));

		_logger.LogDebug("Configuration success!");
	}
}
