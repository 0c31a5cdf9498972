/*
 * Element type of KullaniciYetkiDto.AyarYetkiKontrol, with explicit values 0 to 2.
 */
namespace LanroNix.Hbys.UserAuth.Enums;

public enum PolserAyarYetki
{ 
    PoliklinikDurumDegistiremesin=0,
    KontenjanDolmadanPolDurumDegistiremesin=1,
    KontenjanDegistiremesin=2,
    
}
