/*
 * Root settings object that groups the C4 server, module, JWT and culture settings with gateway,
 * default-culture and institution strings.
 */
namespace LanroNix.AspNetCore.Hbys.Options;

public class HbysOptions
{
    /// <summary>
    /// Every nested object and the culture list start non-null, so code reading them needs no null
    /// checks.
    /// </summary>
    public HbysOptions()
    {
        C4Server = new();
        Module = new();
        Jwt = new();
        Cultures = new();
    }

    public C4ServerOptions C4Server { get; set; }
    public ModuleOptions Module { get; set; }
    public JwtOptions Jwt { get; set; }
    public List<CultureOptions> Cultures { get; set; }
    public string? GatewayUrl { get; set; }
    public string? DefaultCulture { get; set; }
    public string? InstitutionCode { get; set; }
}
