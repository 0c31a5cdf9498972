/*
 * The values are implicit: SadeceKullanici is 0, Or 1, And 2 and HicBirsine 3.
 */
namespace LanroNix.Hbys.UserAuth.Enums;

public enum KullaniciYetkiIslemEnumSet
{
    SadeceKullanici,
    Or,
    And,
    HicBirsine
}
