/*
 * The values are implicit: SadeceKullanici is 0, Min 1, Max 2 and HicBirsine 3.
 */
namespace LanroNix.Hbys.UserAuth.Enums;

public enum KullaniciYetkiIslemInt
{
    SadeceKullanici,
    Min,
    Max,
    HicBirsine
}
