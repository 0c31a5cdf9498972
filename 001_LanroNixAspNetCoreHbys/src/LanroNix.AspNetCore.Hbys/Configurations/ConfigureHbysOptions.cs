/*
 * Post-configures HbysOptions from a remote SOAP server and the database it describes. Culture and
 * institution code from the server overwrite the options only when non-blank. The returned
 * connection info builds a one-off HbysContext that reads parameter rows for JWT settings and the
 * list of active cultures. Async calls are blocked on with Result, so the whole setup runs
 * synchronously while the options are built.
 */
using LanroNix.AspNetCore.Hbys.Ef;
using LanroNix.AspNetCore.Hbys.Options;
using LanroNix.C4Client;
using LanroNix.Extensions.C4DbConnector;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace LanroNix.AspNetCore.Hbys.Configurations;

internal class ConfigureHbysOptions : IPostConfigureOptions<HbysOptions>
{
	private readonly ILoggerFactory _loggerFactory;
	private readonly ILogger<ConfigureHbysOptions> _logger;

	public ConfigureHbysOptions(ILogger<ConfigureHbysOptions> logger, ILoggerFactory loggerFactory)
	{
		_loggerFactory = loggerFactory;
		_logger = logger;
	}

	public void PostConfigure(string name, HbysOptions options)
	{
		// Needs the C4Server credentials, host and port already bound into options, since they are
		// read before anything else.
		using var c4Client = new C4SoapClient(_loggerFactory.CreateLogger<C4SoapClient>(), options.C4Server.Username, options.C4Server.Password, options.C4Server.Host, options.C4Server.Port);
		var culture = c4Client.GetCultureAsync().Result;
		if (!string.IsNullOrWhiteSpace(culture))
			options.DefaultCulture = culture;
		
		var kurum = c4Client.GetKurumKoduAsync().Result;
		if (!string.IsNullOrWhiteSpace(kurum))
			options.InstitutionCode = kurum;

		var c4Info = c4Client.GetConnectionInfoAsync().Result;

		var builder = new DbContextOptionsBuilder<HbysContext>();
		builder.UseC4DataInfo(c4Info);
		builder.UseLoggerFactory(_loggerFactory);
		builder.UseQueryTrackingBehavior(QueryTrackingBehavior.NoTracking);
		builder.EnableSensitiveDataLogging(false);
		builder.EnableDetailedErrors();
		builder.ConfigureWarnings(c => c.Log(new EventId(1, "StartUpDbParamsReading")));
		using (var ctx = new HbysContext(builder.Options))
		{
			// Loads all name/value pairs once, so the lookups below run in memory and not as
			// separate queries.
			var parametreler = ctx.Parametreler.Select(p => new { p.Ad, p.Deger })
				.ToList();

			var secretKey = parametreler.FirstOrDefault(p => p.Ad == "TOKEN_SECRET_KEY")?.Deger;
			if (string.IsNullOrWhiteSpace(secretKey))
				throw new InvalidOperationException("TOKEN_SECRET_KEY parameter is not defined.");
			// Depends on InstitutionCode being set above: a secret of "abc" and code "123" give
			// "abc_123". A blank secret throws before this line and stops configuration.
			options.Jwt.SecretKey = secretKey + "_" + options.InstitutionCode;
			var expMinute = parametreler.FirstOrDefault(p => p.Ad == "TOKEN_EXPIRE_MINUTE")?.Deger;
			// Convert.ToInt32 turns "30" into 30 and throws FormatException on non-numeric text; a
			// blank or missing value keeps the existing setting.
			if(!string.IsNullOrWhiteSpace(expMinute))
				options.Jwt.ExpireMinute = Convert.ToInt32(expMinute);
			var pwdExpMinute = parametreler.FirstOrDefault(p => p.Ad == "PWD_RESET_TOKEN_EXPIRE_MINUTE")?.Deger;
			if(!string.IsNullOrWhiteSpace(pwdExpMinute))
				options.Jwt.PwdResetExpireMinute = Convert.ToInt32(pwdExpMinute);

			// A null Aktif counts as 0, so only rows whose flag is exactly 1 become cultures.
			var culturesOptions = ctx.Cultures.Where(c => (c.Aktif ?? 0) == 1)
				.Select(c => new CultureOptions() { Id = c.Id, Name = c.Culture })
				.ToList();
			options.Cultures.AddRange(culturesOptions);
		}

		_logger.LogDebug("Configuration success!");
	}
}
