/// <summary>
/// Ambulans Nakil İstek Bilgileri
/// Ambuulans transport isteğine ilişkin bilgilerin tutulduğu al
/// </summary>
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Request;

/// <summary>
/// Ambulance transfer request. No property has an initializer, so a default such as Type = 1 is not
/// applied by this type and an omitted value binds as null. Coded fields hold decimal? or int?
/// identifiers, and most have a matching ...Name string that carries the display text.
/// </summary>
public class AmbulanceReq : RaldezaDto
{
    /// <summary>
    /// Nakil Türü
    /// Hastanın nakil türüne ilişkin bilgiler
    /// Acil Ambulans
    /// Nakil Ambulansı
    /// Tanım: TRANSFERTYPE
    /// Default 1
    /// </summary>
    public int? Type { get; set; }

    /// <summary>
    /// Hasta Okulda ID
    /// </summary>
    public decimal PreRegisterId { get; set; }

    /// <summary>
    /// Nakil Bilgisi Ana ID (Ambulans / Askeri Ambulans)
    /// </summary>
    public decimal? TransferInfoId { get; set; }

    /// <summary>
    /// Nakil tarihi
    /// </summary>
    public DateTime? TransferDate { get; set; }

    /// <summary>
    /// Nakil saati
    /// </summary>
    public DateTime? TransferTime { get; set; }

    /// <summary>
    /// Hangi 112 Numara Komuta Merkezi
    /// </summary>
    public decimal? CommandCenter { get; set; }

    /// <summary>
    /// Hasta naklinin nasıl yürütüleceği bilgisini tutan alan
    /// </summary>
    public int? TransportationType { get; set; }

    /// <summary>
    /// Nakil Durum Tipi
    /// Ayaktan nakil / Yatarak nakil
    /// </summary>
    public decimal? PatientTransferType { get; set; }

    /// <summary>
    /// Nakil ambulansının hastayı hangi amaçla taşıdığı bilgisini tutan alan
    /// </summary>
    public int? TransferReason { get; set; }

    /// <summary>
    /// Nakil esnasında hekim refakatinin gerekip gerekmediğini tutan alan
    /// </summary>
    public int? DoctorNeeded { get; set; }

    /// <summary>
    /// Hastanın bilinç durumu nedir?
    /// (açık, koma, bilgisiz)
    /// </summary>
    public decimal? ConsciousnessLevel { get; set; }

    /// <summary>
    /// Hastanın solunum durumu
    /// (Hastada solunum problemi varsa ilgili UI da bu alan gösterilir)
    /// </summary>
    public decimal? BreathingStatus { get; set; }

    /// <summary>
    /// Hastada hangi soluk işlemi yapıldı
    /// (karotid nabız alınamıyor ve UYK = 1 (Baygın),2 (Bilgisiz),3 (Koma),4 (Ölmüş) ise bu select shown/hidden) 
    /// </summary>
    public decimal? BreathingProcedure { get; set; }

    /// <summary>
    /// Gerekli Branş Nedir
    /// (NAKIL_BRANS)
    /// </summary>
    public decimal? RequiredSpecialty { get; set; }

    /// <summary>
    /// Teyitli vaka durumu
    /// </summary>
    public decimal? IsConfirmedCase { get; set; }

    /// <summary>
    /// Naklin yapılacağı hastane
    /// (FIRMA)
    /// </summary>
    public decimal? AcceptingHospital { get; set; }

    /// <summary>
    /// Kabul eden hastane
    /// (EXT_ACCEPTINGHOSPITAL ) 
    /// TEXT
    /// </summary>
    public string AcceptingHospitalName { get; set; }

    /// <summary>
    /// Naklin yapılacağı klinik
    /// (CLINIC)
    /// </summary>
    public decimal? AcceptingClinic { get; set; }

    /// <summary>
    /// Kabul eden klinik
    /// (EXT_ACCEPTINGCLINIC) 
    /// FREE TEXT
    /// </summary>
    public string AcceptingClinicName { get; set; }

    /// <summary>
    /// Kabul eden personelin ismi
    /// FREE TEXT
    /// </summary>
    public string AcceptingPersonnelName { get; set; }

    /// <summary>
    /// Kabul eden personelin soy ismi
    /// FREE TEXT
    /// </summary>
    public string AcceptingPersonnelSurname { get; set; }

    /// <summary>
    /// Kabul edenin telefon numarası
    /// FREE TEXT
    /// </summary>
    public string AcceptingPersonnelPhone { get; set; }

    /// <summary>
    /// Klinik Bulguları
    /// TEXT
    /// </summary>
    public string PathologicalFindings { get; set; }

    /// <summary>
    /// Muayene bilgisi
    /// TEXT
    /// </summary>
    public string ExaminationInfo { get; set; }

    /// <summary>
    /// Klinikte Yapılan Tıbbi Uygulamalar
    /// TEXT
    /// </summary>
    public string PerformedMedicalProcedures { get; set; }

    /// <summary>
    /// İstenen Diğer Tıbbi Uygulamalar / Gözlemler
    /// FREE TEXT
    /// </summary>
    public string RequestedMedicalProcedures { get; set; }

    /// <summary>
    /// Hastane Tarafından İstenen Tıbbi Uygulamalar
    /// TEXT
    /// </summary>
    public string HospitalRequestedProcedures { get; set; }

    /// <summary>
    /// Hasta Yakınının Adı
    /// FREE TEXT
    /// </summary>
    public string RelativeName { get; set; }

    /// <summary>
    /// Hasta Yakınının Soyadı
    /// FREE TEXT
    /// </summary>
    public string RelativeSurname { get; set; }

    /// <summary>
    /// Hasta Yakınının Telefonu
    /// FREE TEXT
    /// </summary>
    public string RelativePhone { get; set; }

    /// <summary>
    /// Hasta Yakını Ev Adresi
    /// FREE TEXT
    /// </summary>
    public string RelativeAddress { get; set; }

    /// <summary>
    /// Acil Sevk Bilgileri Kaydedildiği Tarih
    /// DATE
    /// </summary>
    public DateTime? LastSubmissionDate { get; set; }

    /// <summary>
    /// Ambulans İletilme Durumu
    /// </summary>
    public string ResultCode { get; set; }

    /// <summary>
    /// Nakil eden klinik
    /// </summary>
    public decimal? TransferringClinicId { get; set; }

    /// <summary>
    /// Kabul Eden Servis / Doktor / Kurum
    /// </summary>
    public decimal? TargetClinicId { get; set; }

    /// <summary>
    /// Nakil Yapılan Servis / Klinik Adı
    /// </summary>
    public string TransferringClinicName { get; set; }

    /// <summary>
    /// Kabul Eden Servis Adı
    /// </summary>
    public string TargetClinicName { get; set; }

    /// <summary>
    /// Gerekli Branş Adı
    /// </summary>
    public string RequiredSpecialtyName { get; set; }

    /// <summary>
    /// Display text for the coded fields above. Each one pairs with the identifier of the same
    /// stem, such as CommandCenter with CommandCenterName.
    /// </summary>
    public string CommandCenterName { get; set; }
    public string TransferReasonName { get; set; }
    public string TransportationTypeName { get; set; }
    public string PatientTransferTypeName { get; set; }
    public string BreathingStatusName { get; set; }
    public string BreathingProcedureName { get; set; }
    public string ConfirmedCaseName { get; set; }
    public string ConsciousnessLevelName { get; set; }
    /// <summary>
    /// GestationWeek is free text, unlike the numeric newborn measurements that follow it.
    /// </summary>
    public string GestationWeek { get; set; }
    public decimal? BirthWeight { get; set; }
    public decimal? CurrentWeight { get; set; }
    public decimal? BirthMethod { get; set; }
    /// <summary>
    /// Apgar scores at one and five minutes after birth, kept as separate nullable values.
    /// </summary>
    public decimal? ApgarScore1 { get; set; }
    public decimal? ApgarScore5 { get; set; }
    public string BirthMethodName { get; set; }
    public string TransferringDoctorName { get; set; }
    /// <summary>
    /// Identifier that pairs with TransferringDoctorName above.
    /// </summary>
    public decimal? TransferringDoctor { get; set; }
    /// <summary>
    /// Coded answers about physician need and about ICU, imaging and specialized-unit availability.
    /// Each has a ...Name counterpart below.
    /// </summary>
    public decimal? PhysicianNeeded { get; set; }
    public decimal? NoIcu { get; set; }
    public decimal? IcuOccupancy { get; set; }
    public decimal? NoImagingDevice { get; set; }
    public decimal? SpecializedUnitOccupancy { get; set; }
    public decimal? NoSpecializedUnit { get; set; }



    /// <summary>
    /// Display text for the codes above, in the same order.
    /// </summary>
    public string PhysicianNeededName { get; set; }
    public string NoIcuName { get; set; }
    public string IcuOccupancyName { get; set; }
    public string NoImagingDeviceName { get; set; }
    public string SpecializedUnitOccupancyName { get; set; }
    public string NoSpecializedUnitName { get; set; }

}
