/*
 * Element type of KullaniciYetkiTanimDto.HizmetIslemleriYetki, with fixed values 0 to 2.
 */
namespace LanroNix.Hbys.UserAuth.Enums;

public enum HizmetIslemYetki
{ 
    DosyadanHizmetSilebilir=0,
    FiyatGuncelleme=1,
    HizmetEkleyebilir=2
}
