/*
 * Data for creating a consultation on one pre-registration: call date, department, doctor and
 * reason, with optional order, order-detail and drug links.
 */
using LanroNix.Model.Dto.Abstractions;
using Lanronix.SivitCare.Ef.Entities.Attribute;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.Request;

public class ConsultationReq : RaldezaDto
{
    public int PreRegisterId { get; set; }

    [Localizer("CallDate")]
    public DateTime CallDate { get; set; }

    [Localizer("ConsultationDepartment")]
    public int DepartmentId { get; set; }

    public int DoctorId { get; set; }
    public string Reason { get; set; }
    /// <summary>
    /// Type is nullable, so omitting it leaves null, not the enum's zero member.
    /// </summary>
    public ConsultationType? Type { get; set; }

    public int? OrderId { get; set; }
    public int? OrderApplicationDetailId { get; set; }
    public int? DrugCode { get; set; }
}
