/*
 * Carries a death record for one patient and pre-registration. It covers the date, place, cause
 * and ICD fields, autopsy and injury flags, and destruction and edit approvals with their dates.
 * It also holds fields for a stillbirth or infant death and its mother, the Sn- and Uss-prefixed
 * status fields, and two lists of transaction info items. The class holds data only, with no
 * validation or logic.
 */
using LanroNix.Model.Dto.Abstractions;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.Request;

public class DeathReq : RaldezaDto
{
    /// <summary>
    /// PatientId through PlaceOfDeathType are non-nullable, so any left out of a request read as 0
    /// or DateTime.MinValue rather than null.
    /// </summary>
    public int PatientId { get; set; }
    public int PreRegisterId { get; set; }
    public int ProtocolNo { get; set; }
    public int DoctorId { get; set; }
    public DateTime DeathDate { get; set; }
    public int PlaceOfDeath { get; set; }
    public int PlaceOfDeathType { get; set; }
    public int? MotherDeathStatus { get; set; }
    public int? EditedBy { get; set; }

    /// <summary>
    /// DeathCause is a non-nullable enum, so an omitted value becomes its zero member, while
    /// OnedeniTesbitEdenKurumTuru below is nullable and stays null.
    /// </summary>
    public DeathCause DeathCause { get; set; }
    public int? DeathCauseIcd { get; set; }
    public string ProvinceName { get; set; }
    public string CountyName { get; set; }
    public string BbAdisoyadi { get; set; }
    public string BbAdresi { get; set; }
    public DateTime? BbDogumtarihi { get; set; }
    public string BbTcno { get; set; }
    public string Aciklama { get; set; }
    public int? OlumOlanIl { get; set; }
    public int? OlumOlanIlce { get; set; }
    public int? OlumOtopsi { get; set; }
    public int? TesbitedenKurum { get; set; }
    public string GommeyeIzinVeren { get; set; }
    public int? SaglikKurulusunaGelisNedeni { get; set; }
    public int? SaglikKurulusunaGelisIcd { get; set; }
    public OlumNedeniTesbitEden? OnedeniTesbitEdenKurumTuru { get; set; }
    public string OnedeniTesbitEdenKurum { get; set; }
    /// <summary>
    /// These bool flags are non-nullable and default to false, so an unset flag and an explicit
    /// false look the same.
    /// </summary>
    public bool OlumYaralanmaSonucuOlustu { get; set; }
    public bool IsyeriYaralanmasi { get; set; }
    public DateTime? YaralanmaTarihi { get; set; }
    public int? YaralanmaYeri { get; set; }
    public bool OtopsiYapildi { get; set; }
    public bool OlumNedeniOtopsiIleBulundu { get; set; }
    public bool OtopsiyleFazlaBilgiEdilir { get; set; }
    public int? NufusKagidiniImhaEden { get; set; }
    public int? ImhayiOnaylayan { get; set; }
    public int? DuzenlemeyiOnaylayan { get; set; }
    public DateTime? ImhaTarihi { get; set; }
    public DateTime? ImhaOnayTarihi { get; set; }
    public DateTime? DuzenlemeOnayTarihi { get; set; }
    public DateTime? DuzenlemeTarihi { get; set; }
    public string DuzenlemeYapildigiYer { get; set; }
    public int? KayitNo { get; set; }

    //olenbebek
    public bool OluDogum { get; set; }
    public bool BebekOlumu { get; set; }
    public DateTime? DogumSaati { get; set; }
    public string OlenBebekAnneTc { get; set; }
    /// <summary>
    /// This is the only float field, while the other infant and mother numbers are nullable ints.
    /// </summary>
    public float? OlenBebekAnneYasi { get; set; }
    public int? OlenBebekAnneDogumSirasi { get; set; }
    public int? OlenBebekAnneGebelikSuresi { get; set; }
    public int? OlenBebekAnneDogumAgirligi { get; set; }
    public string DuzenlemeOnaylayanTc { get; set; }
    public int? SyaralanmaYeri { get; set; }
    public int? BebekOlumNedeni { get; set; }
    public int? DogumYontemi { get; set; }
    public int? DogumGercYer { get; set; }
    public int? GebelikAraligi { get; set; }
    public int? GebelikSonucu { get; set; }
    public DateTime? GebelikSonlanmaTar { get; set; }

    /// <summary>
    /// This is the only string here with a nullable annotation.
    /// </summary>
    public string? SnOpProtokolNo { get; set; }
    public int? SnIslemDurumu { get; set; }
    public DateTime? SnIslemTarihi { get; set; }
    public int? SnOturumKodu { get; set; }
    public int? SnMsvsDurum { get; set; }
    public string NakledilecegiYer { get; set; }

    public string OlumNdnDegerlendirme { get; set; }

    public int? SdogumAgirligi { get; set; }

    public string UssSonuckodu { get; set; }

    public DateTime? UssSonGonderimtar { get; set; }
    public string GozBankasiEntegrasyon { get; set; } //1 onaylandıysa: başarılı [ilgili buton 'kabul et çıkar'] 
    ////       2 iptal edildiyse : iptal edildi
    //Sms ile bilgilendirme zamanı
    public DateTime? Smsbilgilendirmezaman { get; set; }

    /// <summary>
    /// Both lists stay null when a request omits them, so iterating them unchecked throws.
    /// </summary>
    public List<TransactionInfoItemDto> OtopsiDurumlari { get; set; }
    public List<TransactionInfoItemDto> DeathTypes { get; set; }
}
