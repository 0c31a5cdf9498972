/*
 * Epicrisis content for one pre-registration, sent as free-text sections plus an optional doctor;
 * it inherits RaldezaDto and uses a file-scoped namespace.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Request;

public class EpicrisisReq : RaldezaDto
{
    public int PreRegisterId { get; set; }
    public string History { get; set; }
    public string Complaint { get; set; }
    /// <summary>
    /// The only nullable number here; every field other than PreRegisterId and this one is a string
    /// that binds as null when omitted.
    /// </summary>
    public int? DoctorId { get; set; }
    public string ClinicalFindings { get; set; }
    public string Decision { get; set; }
    public string SurgicalNote { get; set; }
    public string IntensiveCareNote { get; set; }
    public string Suggestion { get; set; }
    public string TreatmentSideEffects { get; set; }
    public string LabNote { get; set; }
    public string LifeQuality { get; set; }
    public string PhysicalExamination { get; set; }
    public string Department { get; set; }
    public string IoProtocolNo { get; set; }
}
