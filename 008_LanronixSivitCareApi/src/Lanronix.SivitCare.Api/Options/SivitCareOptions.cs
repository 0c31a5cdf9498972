/*
 * Plain settings holder with two optional URLs and a health-check flag.
 */
namespace Lanronix.SivitCare.Api.Options;


public class SivitCareOptions {
    public string? SignalrUrl { get; set; }
    public string? LanronixApiUrl { get; set; }
    public bool UseHeathCheck { get; set; }
}
