/*
 * Element type of KullaniciYetkiTanimDto.DosyaIslemleriYetki. The explicit values 0 to 6 keep
 * stored numbers stable if members are reordered.
 */
namespace LanroNix.Hbys.UserAuth.Enums;

public enum DosyaIslemYetki
{
    TahutnameYapabilir = 0,
    TahutnameIptalEdebilir = 1,
    KabulEdilmemisOnkayitSilebilir = 2,
    KapatilmisDosyayaMudahaleEdebilir = 3,
    SkAnaDosyasiniSilebilir = 4,
    DosyaDurumuHataliKayitYapabilir = 5,
    DosyaDurumuKayitIptalYapabilir = 6
}
