/*
 * Application action kinds: IPTAL is an alias of Iptal, both at value 1.
 */
namespace LanroNix.Inpatient.Ef.Entities.Enums;

public enum OrderUygulamaHareketTuru
{
    Iptal = 1,
    IPTAL = Iptal,
    TedaviOrderuUygulamaSonlandirildi = 2
}
