using System.Text;
using LanroNix.AspNetCore.Hbys.Options;
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Microsoft.IdentityModel.Tokens;

namespace LanroNix.AspNetCore.Hbys.Configurations;

/// <summary>
/// Post-configures JWT bearer validation from HbysOptions, which are read at construction and so
/// already carry the secret key built by ConfigureHbysOptions. Tokens are checked for a signature
/// made with the UTF-8 bytes of that key, while issuer and audience are not checked. HTTPS metadata
/// is not required, and the validated token is saved.
/// </summary>
public class ConfigureJwtBearerOptions : IPostConfigureOptions<JwtBearerOptions>
{
	private readonly ILogger<ConfigureJwtBearerOptions> _logger;
	private readonly HbysOptions _hbysOptions;
	public ConfigureJwtBearerOptions(ILogger<ConfigureJwtBearerOptions> logger, IOptions<HbysOptions> hbysOptions)
	{
		_logger = logger;
		_hbysOptions = hbysOptions.Value;
	}
	
	public void PostConfigure(string name, JwtBearerOptions options)
	{
		var secretKey = _hbysOptions.Jwt.SecretKey;
		
		options.RequireHttpsMetadata = false;
		options.SaveToken = true;
		options.TokenValidationParameters = new TokenValidationParameters
		{
			IssuerSigningKey = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(secretKey)),
			ValidateIssuerSigningKey = true,
			ValidateIssuer = false,
			ValidateAudience = false
		};
		
		_logger.LogDebug("Configuration success!");
	}
}
