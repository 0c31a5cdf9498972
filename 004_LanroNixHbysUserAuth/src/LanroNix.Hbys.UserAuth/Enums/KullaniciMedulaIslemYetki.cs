/*
 * Element type of MedulaYetki in KullaniciYetkiTanimDto, with fixed values 0 to 7. The trailing
 * comma is legal C#.
 */
namespace LanroNix.Hbys.UserAuth.Enums;

public enum KullaniciMedulaIslemYetki
{ 
    TakipAl=0,
    TakipSil=1,
    OdemeBilgisiKaydet=2,
    OdemeBilgisiSil=3,
    FaturaBilgisiKayit=4,
    FaturaBilgisiIptal=5,
    HastaCikisKayit=6,
    HastaCikisIptal=7,
}
