/*
 * Element type of the same-named list in KullaniciYetkiDto, where C# resolves the shared name as
 * the type or the property from context. The explicit values run 0 to 31 with no gaps, so a new
 * member would take 32. Because the numbers are written out, stored values survive reordering.
 */
namespace LanroNix.Hbys.UserAuth.Enums;

public enum LbysMenuYetkiTurleri
{ 
    KanAlma=0,
    SonucIslemleri=1,
    KalibrasyonKontrol=2,
    Raporlama=3,
    RaporTasarim=4,
    TetkikTanimlari=5,
    KontrolNormalDeger=6,
    HazirSonuc=7,
    TetkikYetki=8,
    SonucRapor=9,
    NumuneKabul=10,
    KanKabul=11,
    TetkikNormalDeger=12,
    WebUygulamalari=13,
    TetkikKapatma=14,
    TetkikIstem=15,
    TetkikIstemTanimlari=16,
    EczIstem=17,
    AntTanimlari=18,
    TopluSonuc=19,
    TopluSonucYazdirsin=20,
    OnaysizSonucVarsadaYazdirsin=21,
    UyusturucuSonuclariniYazdirsin=22, 
    SorumluDoktorlariDuzenleyebilsin=23,
    BarkodKanalmaArasiZamanAsiminaUgrayanlariIcinAcilistaGostersin=24,
    GuncellemeIslemleriniYapabilsin=25,
    DosyaKayitIslemleriniYapabilsin=26,
    DrYokTanimlariniDuzenleyebilsin=27,
    AhLbysDoktorYetkileriniDuzenleyebilsin=28,
    KulturSonucIslemleri=29,
    EczTanimlamaYapabilsin=30,
    EczUrunHareketKullanabilsin=31
    
}
