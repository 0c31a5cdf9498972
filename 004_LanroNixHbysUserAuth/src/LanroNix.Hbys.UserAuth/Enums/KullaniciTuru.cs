namespace LanroNix.Hbys.UserAuth.Enums;

/// <summary>
/// KULLANICILAR.TURU: kullanıcı ya da kullanıcı grubu (üyelikler KULLANICI_UYELIK.GRUP_KODU ile gruba bağlanır)
/// </summary>
public enum KullaniciTuru
{
    Kullanici = 0,
    Grup = 1
}
