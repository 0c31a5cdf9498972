/*
 * Names of the default and password-reset authorization policies.
 */
namespace LanroNix.AspNetCore.Hbys.Constants;

public static class HbysAuthConstants
{
    public const string DefaultPolicy = "HbysDefault";
    
    public const string PwdResetPolicy = "PwdReset";
}
