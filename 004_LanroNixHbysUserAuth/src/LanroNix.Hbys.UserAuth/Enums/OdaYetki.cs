/*
 * Element type of OdaYetkileri in KullaniciYetkiTanimDto, with fixed values 0 to 2.
 */
namespace LanroNix.Hbys.UserAuth.Enums;

public enum OdaYetki
{
    Bosaltma=0,
    Rezerve=1,
    RezerveIptal=2
}
