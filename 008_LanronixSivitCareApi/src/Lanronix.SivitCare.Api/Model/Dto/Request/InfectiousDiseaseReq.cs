/*
 * Infectious disease case for a pre-registration: start date, int case type and status codes, a
 * note and a diagnosis code string.
 */
using System;
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Request;

public class InfectiousDiseaseReq : RaldezaDto
{
    public int PreRegisterId { get; set; }
    public DateTime StartDate { get; set; }
    public int CaseType { get; set; }
    public int CaseStatus { get; set; }
    public string Note { get; set; }
    public string DiagnosisCode { get; set; }
}
