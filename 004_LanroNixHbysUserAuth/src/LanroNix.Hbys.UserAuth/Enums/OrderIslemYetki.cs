/*
 * Its single member has value 0, so default(OrderIslemYetki) equals KullaniciyaGoreIstem.
 */
namespace LanroNix.Hbys.UserAuth.Enums;

public enum OrderIslemYetki
{
    KullaniciyaGoreIstem=0
}
