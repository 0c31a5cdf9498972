namespace LanroNix.Inpatient.Ef.Entities.Enums;

// OrderBilgisiKontrol hiçbir kontrol takılmazsa None döndürür, çağıranlar Uygun ile karşılaştırır: ikisi aynı değerdir.
public enum OrderKontrolSonuc
{
    Uygun = 0,
    None = Uygun,
    EskiTarihli,
    NormalDisi,
    IslenmemisOrder,
    AktifDiyet,
    EczaneISlemGormus,
    OrderOnayli,
    OnaylanmamisOrder,
    Kayitli,
    BugunKayitlimi,
    ServisTarafindanUygulanmamisorderVarmi,
    TahsilatluOrder,
    OnayliUygulamadaBekliyor,
    OnayliBitirme,
    BelirtilenStatuListesindeOlanStatuVar,
    YatisPolTuruKontrolu,
    YatisIslemTarihiDogrulamasi,
    YatisSureKontrolu,
    YatisSonAramaKontrolu
}
