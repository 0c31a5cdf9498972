/*
 * Element type of KullaniciYetkiDto.DosyaAcmaTur. The explicit values run 0 to 12, so an unset
 * field holds Normal.
 */
namespace LanroNix.Hbys.UserAuth.Enums;

public enum YeniDosyaKaydiAcmaTurYetki
{
    Normal=0,
    SevkIcin=1,
    HizmetIcin=2,
    SonucGostermekIcin=3,
    RaporIcin=4,
    Direk=5,
    Enjeksiyon=6,
    AmeliyatSonrasiKontrol=7,
    EvdeBakimHizmeti=8,
    // ReSharper disable once InconsistentNaming
    MeslekHastaliklari=9,
    DogrudanYatis=10,
    OnkayitListesiniGorebilir=11,
    RandevuListesiniGorebilir=12
}
