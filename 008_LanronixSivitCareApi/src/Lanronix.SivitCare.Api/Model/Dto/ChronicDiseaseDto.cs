/*
 * Defines the shape of one chronic disease record for a patient, carrying a required diagnosis
 * text and an optional code.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto;

public class ChronicDiseaseDto : RaldezaDto
{
    public int PatientId { get; set; }
    public string Diagnosis { get; set; }
    /// <summary>
    /// The code is nullable, but Diagnosis is not, so a record can carry free-text diagnosis alone.
    /// </summary>
    public string? DiagnosisCode { get; set; }
    public DateTime Date { get; set; }
}
