/*
 * Filter for consultation lists: a required Start and End window, plus pre-registration,
 * department and optional patient, approval and search-key criteria.
 */
using System.ComponentModel.DataAnnotations;
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Request;

public class ConsultationFilterReq : RaldezaDto
{
    [Required]
    public DateTime Start { get; set; }

    [Required]
    public DateTime End { get; set; }
    public int PreRegisterId { get; set; }
    public int? PatientId { get; set; }
    public bool? Approved { get; set; }
    public string? SearchKey { get; set; }
    public int DepartmentId { get; set; }

}
