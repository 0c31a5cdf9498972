using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Response;

/// <summary>
/// Referral record returned to clients. Fields whose summaries name a TANIM_TYPE hold ids from that
/// definition list. Non-nullable ints read 0 and bools read false when unset.
/// </summary>
public class ReferredRes : RaldezaDto
{
    /// <summary>
    /// Id
    /// </summary>
    public int Id { get; set; }

    /// <summary>
    /// Sevk tarihi
    /// </summary>
    public DateTime SevkTarihi { get; set; }

    /// <summary>
    /// Hava yolu
    /// </summary>
    public bool Havayolu { get; set; }

    /// <summary>
    /// Doktorlu
    /// </summary>
    public bool Doktorlu { get; set; }

    /// <summary>
    /// Sevk yeri
    /// </summary>
    public int SevkYeri { get; set; }

    /// <summary>
    /// Nakleden
    /// </summary>
    public int Nakleden { get; set; }

    /// <summary>
    /// Personel Nakleden1
    /// </summary>
    public int? Nakleden1 { get; set; }

    /// <summary>
    /// Personel Nakleden2
    /// </summary>
    public int? Nakleden2 { get; set; }

    /// <summary>
    /// Sevk Türü
    /// </summary>
    public int SevkTuru { get; set; }

    /// <summary>
    /// Sevk Nedeni
    /// </summary>
    public int MSevkNedeni { get; set; }

    /// <summary>
    /// Bulunmayan Diğer Branş
    /// </summary>
    public int? BulunmayanBrans { get; set; }

    /// <summary>
    /// Bulunmayan Diğer Cihaz
    /// </summary>
    public int? BulunmayanCihaz { get; set; }

    /// <summary>
    /// Diğer Sevk Nedeni
    /// </summary>
    public string DigerSevkNedeni { get; set; }

    /// <summary>
    /// Tkhk Sevk Nedeni
    /// </summary>
    public int TkhkSevkNedeni1 { get; set; }

    /// <summary>
    /// Dış Sevk Nedeni Açıklaması
    /// </summary>
    public int? DisSevkNedeni { get; set; }

    /// <summary>
    /// Açıklama
    /// </summary>
    public string Aciklama { get; set; }

    /// <summary>
    /// Sevk Edilen Branş Id
    /// </summary>
    public int SevkEdilenBrans { get; set; }

    /// <summary>
    /// Tüm Klinikler için geçerli
    /// Ayaktan
    /// Araştırma amaçlı
    /// At atı
    /// Başka bir klinik
    /// Hekim değişikliği
    /// İlk defa servise yatış
    /// Gündüz bakımı
    /// Haftada 1
    /// İleri tetkik ve tedavi
    /// Kemoterapi
    /// Konsultasyon
    /// Okul Sağlığı Sevk
    /// Sunulan hizmetin tekrarlanma sayısı
    /// Yatış
    /// </summary>
    public int MTedaviTipi { get; set; }

    /// <summary>
    /// TANIM TANIM_TYPE=SEVKSEKLI
    /// 106	Bilgi için gönderme
    /// 107	Acil Gönderme
    /// </summary>
    public int SevkSekli { get; set; }

    /// <summary>
    /// Refakat notu
    /// </summary>
    public string RefakatNotu { get; set; }

    /// <summary>
    /// Refakatçi adı
    /// </summary>
    public string RefakatciAdi { get; set; }

    /// <summary>
    /// TANIM TANIM_TYPE=SEVK_TUR
    /// </summary>
    public int MSevkAraci { get; set; }

    /// <summary>
    /// Nullable, and its summary names no definition type. It is null when not set.
    /// </summary>
    public int? AmbulansTipi { get; set; }

    /// <summary>
    /// TANIM TANIM_TYPE=SEVK_NEDEN
    /// </summary>
    public string MSevkAraciNedeni { get; set; }

    /// <summary>
    /// TANIM TANIM_TYPE=SEVK_TURU
    /// </summary>
    public int? KurumSevkNedeni { get; set; }

    /// <summary>
    /// TANIM TANIM_TYPE=PRE_SEVKURATI
    /// </summary>
    public int? SevkSuresi { get; set; }

    /// <summary>
    /// Kilitli
    /// </summary>
    public bool Kilitli { get; set; }
    /// <summary>
    /// User is a text value, unlike the int? personnel ids Nakleden1 and Nakleden2.
    /// </summary>
    public string User { get; set; }

    /// <summary>
    /// Acente Sevk No
    /// </summary>
    public float? ESevkNo { get; set; }

    /// <summary>
    /// Esevk Durum Kodu
    /// </summary>
    public string MSonucKodu { get; set; }

    /// <summary>
    /// Sevk Takip No
    /// </summary>
    public string SevkTakipNo { get; set; }

    /// <summary>
    /// Esevk Durum Acıklaması
    /// </summary>
    public string MSonucAciklama { get; set; }

    /// <summary>
    /// Hasta sevk raporu ID'si (Trigger Ürettiği Kayıt)
    /// </summary>
    public int? MutatRaporId { get; set; }
}
