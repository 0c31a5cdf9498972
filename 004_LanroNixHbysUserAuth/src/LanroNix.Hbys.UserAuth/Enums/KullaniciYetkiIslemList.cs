/*
 * The values are implicit, 0 to 2, so an unset field defaults to SadeceKullanici.
 */
namespace LanroNix.Hbys.UserAuth.Enums;

public enum KullaniciYetkiIslemList
{
    SadeceKullanici,
    TumUyelikler,
    HicBirsine
}
