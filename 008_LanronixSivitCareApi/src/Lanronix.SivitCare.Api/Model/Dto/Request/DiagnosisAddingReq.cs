/*
 * Adds several diagnoses to one pre-registration, where each DiagnosisAddingDto pairs an ICD-10 id
 * with a diagnosis type.
 */
using LanroNix.Model.Dto.Abstractions;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.Request;

public class DiagnosisAddingDto
{
    public int Icd10Id { get; set; }
    public DiagnosisType DiagnosisType { get; set; }
}

public class DiagnosisAddingReq : RaldezaDto
{
    /// <summary>
    /// Okulda / Protocol No
    /// </summary>
    public int PreRegisterId { get; set; }
    /// <summary>
    /// This is null, not empty, when omitted.
    /// </summary>
    public IEnumerable<DiagnosisAddingDto> Diagnosis { get; set; }
}
