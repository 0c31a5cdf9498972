/*
 * Element type of KullaniciYetkiTanimDto.KimlikIslemleriYetki. The values 0 to 6 are consecutive,
 * so members cannot be OR-combined as bit flags.
 */
namespace LanroNix.Hbys.UserAuth.Enums;

public enum KimlikIslemYetki
{ 
    KimlikBilgisiniDuzenleyebilir=0,
    KimlikDosyalariniBirlestirebilir=1,
    ArsivNumarasiniElleVerebilir=2,
    AdresBilgileriniGorebilir=3,
    AdresBilgileriniDuzenleyebilir=4,
    RumuzGuncelleyebilir=5,
    TcNoGuncelleyebilir=6
}
