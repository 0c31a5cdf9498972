/*
 * Element type of KullaniciYetkiDto.HizmetInceleme. The explicit values run 0 to 12 without gaps,
 * so the next free number is 13.
 */
namespace LanroNix.Hbys.UserAuth.Enums;

public enum HizmetIncelemeYetki
{ 
    DsPuanGuncelleme=0,
    DsPuanInceleme=1,
    DoktorIslemleriInceleme=2,
    DsPuanKilitlemeAcma=3,
    ArsivDosyaInceleme=4,
    DoktorIslemleriAyniBransGor=5,
    EtikKomisyonYetki=6,
    DsBirimPerformans=7,
    DsBirimPerformansicmali=8,
    DsDonemKilitleyebilir=9,
    DsHesaplanmislariDuzenle=10,
    KomisyonSonrasiEkrani=11,
    MdoHesapla=12
}
