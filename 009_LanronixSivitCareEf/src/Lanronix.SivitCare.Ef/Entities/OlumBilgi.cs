/*
 * Holds one wide record of nullable columns and has no methods. It covers keys such as KimlikNo,
 * OnkayitId, YatPol and ProtokolNo, many dates, integer codes, free text, several values kept as
 * strings, and blocks of Sn-prefixed and Uss-prefixed status columns. Only OlumNedeni and
 * OnedeniTesbitEdenKurumTuru are typed as enums; every other code is a plain int.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Ef.Entities;

public class OlumBilgi:RaldezaEntity,IRaldezaIntId
{
    public int? IslemYapan { get; set; }
    public int? KimlikNo { get; set; }
    public int? OnkayitId { get; set; }
    public string? YatPol { get; set; }
    public int? ProtokolNo { get; set; }
    public int? DoktorKodu { get; set; }
    public DateTime? KayitTarihi { get; set; }
    public DateTime? OlumTarihi { get; set; }
    public int? OlumYeri { get; set; }
    public int? AnneOlumuDurumu { get; set; }
    public int? DuzenleyenMemur { get; set; }
    public string? BbAdisoyadi { get; set; }
    public string? BbAdresi { get; set; }
    public DateTime? BbDogumtarihi { get; set; }
    public string? BbTcno { get; set; }
    public string? Aciklama { get; set; }
    public int? OlumOlanIl { get; set; }
    public int? OlumOlanIlce { get; set; }
    public int? OlumOtopsi { get; set; }
    public int? TesbitedenKurum { get; set; }
    public string? GommeyeIzinVeren { get; set; }
    public int? OturumKodu { get; set; }
    public int? OlumYeriTuru { get; set; }
    public int? SaglikKurulusunaGelisNedeni { get; set; }
    public int? SaglikKurulusunaGelisIcd { get; set; }
    /// <summary>
    /// OlumNedeni is an enum, while OlumNedeniIcd is a separate int column, so setting one does not
    /// fill the other.
    /// </summary>
    public DeathCause? OlumNedeni { get; set; }
    public int? OlumNedeniIcd { get; set; }
    public OlumNedeniTesbitEden? OnedeniTesbitEdenKurumTuru { get; set; }
    public string? OnedeniTesbitEdenKurum { get; set; }
    public string? OlumYaralanmaSonucuOlustu { get; set; }
    public string? IsyeriYaralanmasi { get; set; }
    public DateTime? YaralanmaTarihi { get; set; }
    public int? YaralanmaYeri { get; set; }
    /// <summary>
    /// This column and the two string columns after it hold whatever text callers write; nothing
    /// here limits them to a fixed set of values.
    /// </summary>
    public string? OtopsiYapildi { get; set; }
    public string? OlumNedeniOtopsiIleBulundu { get; set; }
    public string? OtopsiyleFazlaBilgiEdilir { get; set; }
    public int? NufusKagidiniImhaEden { get; set; }
    public int? ImhayiOnaylayan { get; set; }
    public int? DuzenlemeyiOnaylayan { get; set; }
    public DateTime? ImhaTarihi { get; set; }
    public DateTime? ImhaOnayTarihi { get; set; }
    public DateTime? DuzenlemeOnayTarihi { get; set; }
    public DateTime? DuzenlemeTarihi { get; set; }
    public string? DuzenlemeYapildigiYer { get; set; }
    public int? KayitNo { get; set; }
    public string? OluDogum { get; set; }
    public string? BebekOlumu { get; set; }
    /// <summary>
    /// DogumSaati is a full DateTime rather than a time of day, so it carries a date part as well
    /// as the clock time.
    /// </summary>
    public DateTime? DogumSaati { get; set; }
    public string? OlenBebekAnneTc { get; set; }
    /// <summary>
    /// OlenBebekAnneYasi is a float and can carry fractions, while the three values that follow are
    /// whole ints.
    /// </summary>
    public float? OlenBebekAnneYasi { get; set; }
    public int? OlenBebekAnneDogumSirasi { get; set; }
    public int? OlenBebekAnneGebelikSuresi { get; set; }
    public int? OlenBebekAnneDogumAgirligi { get; set; }
    public string? DuzenlemeOnaylayanTc { get; set; }
    /// <summary>
    /// SyaralanmaYeri is a column separate from YaralanmaYeri, and SdogumAgirligi is separate from
    /// OlenBebekAnneDogumAgirligi; writing one of a pair does not update the other.
    /// </summary>
    public int? SyaralanmaYeri { get; set; }
    public int? BebekOlumNedeni { get; set; }
    public int? DogumYontemi { get; set; }
    public int? DogumGercYer { get; set; }
    public int? GebelikAraligi { get; set; }
    public int? GebelikSonucu { get; set; }
    public DateTime? GebelikSonlanmaTar { get; set; }
    /// <summary>
    /// SnOpProtokolNo is a string, unlike the int ProtokolNo above, so the two values cannot be
    /// compared without a conversion.
    /// </summary>
    public string? SnOpProtokolNo { get; set; }
    public int? SnIslemDurumu { get; set; }
    public DateTime? SnIslemTarihi { get; set; }
    public int? SnOturumKodu { get; set; }
    public int? SnMsvsDurum { get; set; }
    public string? NakledilecegiYer { get; set; }
    public string? OlumNdnDegerlendirme { get; set; }
    public int? SdogumAgirligi { get; set; }
    public string? UssSonuckodu { get; set; }
    public DateTime? UssSonGonderimtar { get; set; }
    public string? GozBankasiEntegrasyon { get; set; }
    public DateTime? Smsbilgilendirmezaman { get; set; }
    public int Id { get; set; }
}
