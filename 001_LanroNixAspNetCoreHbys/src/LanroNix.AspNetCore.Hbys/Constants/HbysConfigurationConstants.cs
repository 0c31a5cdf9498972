/*
 * Configuration section paths for module, C4Server, JWT and culture settings, each nested under
 * the LanroNix:Hbys root.
 */
namespace LanroNix.AspNetCore.Hbys.Constants;

public static class HbysConfigurationConstants
{
    public const string HbysRootSection = "LanroNix:Hbys";
    
    public const string ModuleSection = HbysRootSection + ":Module";
    
    public const string C4ServerSection = HbysRootSection + ":C4Server";

    public const string JwtSection = HbysRootSection + ":Jwt";

    public const string CulturesSection = HbysRootSection + ":Cultures"; 
}
