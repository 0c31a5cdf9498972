/*
 * Carries one order application detail for display: billing, service, prescription and stock keys,
 * patient and ward location, doses, the people involved and timing. Two computed properties turn
 * the nullable Status and OrderType enums into readable text through RalletraEnum.
 */
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Inpatient.Ef.Entities.Utils;
using LanroNix.Model.Dto.Abstractions;

namespace LanroNix.Inpatient.Api.Model.Dto;

public class OrderApplyDetailDto : RaldezaDto
{
    #region Properties

    public decimal Id { get; set; }
    public decimal? BillDetailId { get; set; }
    public decimal? OrderedServiceId { get; set; }
    public DateTime? ApplyTime { get; set; }
    public DateTime? ScheduleTime { get; set; }
    /// <summary>
    /// This is a preformatted text form of the scheduled time that is set separately from
    /// ScheduleTime, and nothing here keeps the two in sync.
    /// </summary>
    public string ScheduleTimeStr { get; set; }
    public decimal? AppliedById { get; set; }
    public string Result { get; set; }
    public decimal? PrescriptionId { get; set; }
    public decimal? StockId { get; set; }
    public OrderStatus? Status { get; set; }
    /// <summary>
    /// This is read-only and not stored. A null Status is looked up as 0, so it gets the
    /// description that value 0 of OrderStatus maps to.
    /// </summary>
    public string StatusDescription => RalletraEnum<OrderStatus>.GetEnumDescription(Status ?? 0);
    public string PatientClass { get; set; }
    public decimal ProtocolNo { get; set; }
    public string PatientName { get; set; }
    public decimal PrescriptionDetailId { get; set; }
    public string Department { get; set; }
    public string SubDepartment { get; set; }
    public string RoomNo { get; set; }
    public string BedNo { get; set; }
    /// <summary>
    /// Gonderilen miktar
    /// </summary>
    public int Dose1 { get; set; }
    /// <summary>
    /// Doktorun girmiş olduğu miktar
    /// </summary>
    public decimal Dose2 { get; set; }
    /// <summary>
    /// Bu property gozukmesi ihtimalinedon property eklendi.
    /// Dose1 alanina bakilmasi gerekiyor.
    /// </summary>
    public string Doses { get; set; }
    public DateTime? RecordDate { get; set; }
    public string DoctorName { get; set; }
    public string ApplicationDescripton { get; set; }
    public OrderType? OrderType { get; set; }
    /// <summary>
    /// Uses the same fallback as StatusDescription: a null OrderType is looked up as 0 instead of
    /// causing an error.
    /// </summary>
    public string OrderTypeDescription => RalletraEnum<OrderType>.GetEnumDescription(OrderType ?? 0);
    public decimal VisitId { get; set; }
    public string PreparedBy { get; set; }
    public string AppliedBy { get; set; }
    public string WayOfUse { get; set; }
    public string Note { get; set; }

    #endregion
}
