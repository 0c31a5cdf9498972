/*
 * The values are implicit, 0 to 3, so an unset field defaults to SadeceKullanici.
 */
namespace LanroNix.Hbys.UserAuth.Enums;

public enum KullaniciYetkiIslemTf
{
    SadeceKullanici,
    AnyT,
    AnyF,
    HicBirsine
}
