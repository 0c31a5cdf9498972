/*
 * One row of a patient's order list: record date and recorder, sub-department and doctor, a note
 * flag and its text, done and approval data, and flags for doctor-ordered and TPN orders.
 */
using LanroNix.Model.Dto.Abstractions;

namespace LanroNix.Inpatient.Api.Model.Dto;

public class PatientOrderListDto : RaldezaDto
{
    public decimal Id { get; set; }
    public DateTime? RecordDate { get; set; }
    public string RecordedBy { get; set; }
    public decimal? RecordedUserId { get; set; }
    public string SubDepartmentName { get; set; }
    public int? SubDepartmentId { get; set; }
    public string DoctorName { get; set; }
    public int? DoctorId { get; set; }
    public bool HasNote { get; set; }
    public string PrescriptionNote { get; set; }
    public bool Done { get; set; }
    public DateTime? ApproveDate { get; set; }
    public bool IsOrderedByDoctor { get; set; }
    public bool IsTpnOrder { get; set; }
    /// <summary>
    /// Active is a non-null int, not a bool, so it reads as 0 when unset.
    /// </summary>
    public int Active { get; set; }

    /// <summary>
    /// Open/Close order indicator.
    /// </summary>
    public int? IntensiveCareType { get; set; }
}
