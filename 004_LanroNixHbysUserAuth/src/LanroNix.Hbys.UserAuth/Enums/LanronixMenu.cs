/*
 * Element type of KullaniciYetkiDto.LanronixMenuleri, with explicit values 0 to 7.
 */
namespace LanroNix.Hbys.UserAuth.Enums;

public enum LanronixMenu
{ 
    Bilgi=0,
    Modullerim=1,
    Dokumanlarim=2,
    Intranet=3,
    Ajandam=4,
    WebArizaTakip=5,
    BirimDokumanlarim=6,
    EgitimSunulari=7

}
