/*
 * JWT settings: a secret key and two expiry lengths in minutes.
 */
namespace LanroNix.AspNetCore.Hbys.Options;

public class JwtOptions
{
    public string? SecretKey { get; set; }
    public int ExpireMinute { get; set; }
    public int PwdResetExpireMinute { get; set; }
}
