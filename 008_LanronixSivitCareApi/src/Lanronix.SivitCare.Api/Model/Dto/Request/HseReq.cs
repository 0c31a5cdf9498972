/*
 * Carries a sub-department, pre-registration and visit with a type code, plus optional numeric
 * links that bind as null when omitted.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Request;

public class HseReq : RaldezaDto
{
    public int SubDepartmentId { get; set; }

    public int PreRegisterId { get; set; }
    public int VisitId { get; set; }
    public int Type { get; set; }
    public int? HavaleId { get; set; }
    public int? ServiceId { get; set; }
    public int? SourceVisitId { get; set; }
    public int? StayingDayCount { get; set; }
}
