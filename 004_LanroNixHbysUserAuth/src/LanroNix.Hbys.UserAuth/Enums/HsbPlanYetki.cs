/*
 * Element type of HsbPlanYetkisi in KullaniciYetkiTanimDto, with values fixed at 0 and 1.
 */
namespace LanroNix.Hbys.UserAuth.Enums;

public enum HsbPlanYetki
{
    Kilitleyebilir=0,
    Acabilir=1
}
