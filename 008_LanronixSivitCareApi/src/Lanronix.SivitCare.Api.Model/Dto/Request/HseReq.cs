using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Request;

public class HseReq : RaldezaDto
{
    public int SubDepartmentId { get; set; }

    public int PreRegisterId { get; set; }
}
