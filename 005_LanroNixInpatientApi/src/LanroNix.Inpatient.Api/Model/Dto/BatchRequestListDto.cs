/*
 * One row of a batch pharmacy request list, with its date, type, status, requester and group;
 * every field except Id may be null.
 */
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Model.Dto.Abstractions;

namespace LanroNix.Inpatient.Api.Model.Dto;

public class BatchRequestListDto : RaldezaDto
{
    public int Id { get; set; }
    public DateTime? RequestDate { get; set; }
    public PharmacyRequestType? Type { get; set; }
    public PharmacyRequestStatus? Status { get; set; }
    public string Requester { get; set; }
    public TopluIstemGrupTuru? Group { get; set; }
}
