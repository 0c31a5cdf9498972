/*
 * Element type of the same-named list in KullaniciYetkiTanimDto, with values 0 to 4.
 */
namespace LanroNix.Hbys.UserAuth.Enums;

public enum RandevuMudahaleYetki
{ 
    RandevuIptalEtme=0,
    RandevuIptalGeriAlma=1,
    RandevuKabulu=2,
    BaskaServiseAktar=3,
    DoktorunCalistigiYereAktar=4
}
