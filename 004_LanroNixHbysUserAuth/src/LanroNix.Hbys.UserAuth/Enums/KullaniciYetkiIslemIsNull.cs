/*
 * The values are implicit: SadeceKullanici is 0, Any 1, All 2 and HicBirsine 3.
 */
namespace LanroNix.Hbys.UserAuth.Enums;

public enum KullaniciYetkiIslemIsNull
{
    SadeceKullanici,
    Any,
    All,
    HicBirsine
}
