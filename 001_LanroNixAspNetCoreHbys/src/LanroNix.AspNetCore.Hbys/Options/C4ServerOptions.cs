/*
 * Connection settings for the C4 server: credentials, host and port.
 */
namespace LanroNix.AspNetCore.Hbys.Options;

public class C4ServerOptions
{
    public string? Username { get; set; }
    public string? Password { get; set; }
    public string? Host { get; set; }
    public int Port { get; set; }
}
