namespace Lanronix.SivitCare.Api;

/// <summary>
/// IDistributedCacheSvc anahtar önekleri.
/// </summary>
public static class CacheConstants
{
    public const string InvoiceDescription = "InvoiceDescription";
    public const string Definitions = "Definitions";
}
