using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Model.Dto.Abstractions;

namespace LanroNix.Inpatient.Api.Model.Dto;

/// <summary>
/// The bool flags here are non-nullable and read as false when never assigned.
/// </summary>
public class OrderActiveCurePlanDto : RaldezaDto
{
    /// <summary>
    /// Reçete detay id
    /// </summary>
    public int DetailId { get; set; }
    public int PatientId { get; set; }
    public int RecipeId { get; set; }
    public string DrugName { get; set; }
    /// <summary>
    /// Period and Dose are kept as text, so any parsing is left to the consumer.
    /// </summary>
    public string Period { get; set; }
    public string Dose { get; set; }
    /// <summary>
    /// Özel Lüzumu halinde
    /// bu örnek gibi 
    /// "01:00", "02:00"
    /// </summary>
    public string TreatmentWay { get; set; }
    public DateTime? ScheduleTime { get; set; }
    public string PatientNameSurname { get; set; }
    public string Doctor { get; set; }
    public string ServiceName { get; set; }
    /// <summary>
    /// Is can apply
    /// </summary>
    public bool CanApply { get; set; }
    /// <summary>
    /// Not
    /// </summary>
    public string Explanation { get; set; }
    /// <summary>
    /// Uygulanan miktar
    /// </summary>
    public int? AppliedQuantity { get; set; }
    /// <summary>
    /// Lüzumu halinde
    /// </summary>
    public bool InCaseOfNeed { get; set; }
    /// <summary>
    /// Uygulandı
    /// </summary>
    public bool Applied { get; set; }
    /// <summary>
    /// Çözelti kullanıldı
    /// </summary>
    public bool SolutionStatus { get; set; }
    /// <summary>
    /// Barkod
    /// </summary>
    public string Barcode { get; set; }
    /// <summary>
    /// Uygulama
    /// </summary>
    public string Usage { get; set; }
    /// <summary>
    /// Status is nullable, and unlike OrderApplyDetailDto there is no derived description member
    /// here.
    /// </summary>
    public OrderStatus? Status { get; set; }
    public string Description { get; set; }
    /// <summary>
    /// Ayrılan parsiyel miktar
    /// </summary>
    public bool RezerveStatus { get; set; }
    /// <summary>
    /// ApplicationTime and ScheduleTime are separate nullable times; either can be null on its own.
    /// </summary>
    public DateTime? ApplicationTime { get; set; }
    /// <summary>
    /// karekod aç kapa check'i
    /// </summary>
    public bool QRKodeAktif { get; set; }
    /// <summary>
    /// tedavi planı detay açıklaması
    /// </summary>
    public string OrderDetailNote{ get; set; }
}
