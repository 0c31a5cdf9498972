/*
 * Holds one apply-history row: its id, scheduled time and order status, plus readable text derived
 * from that status.
 */
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Inpatient.Ef.Entities.Utils;
using LanroNix.Model.Dto.Abstractions;

namespace LanroNix.Inpatient.Api.Model.Dto;

public class ApplyHistoryDto : RaldezaDto
{
    public int Id { get; set; }
    public DateTime? ScheduleTime { get; set; }
    public OrderStatus? Status { get; set; }

    /// <summary>
    /// A null Status is looked up as 0, so a missing status still gets a description instead of
    /// failing.
    /// </summary>
    public string StatusDescription => RalletraEnum<OrderStatus>.GetEnumDescription(Status ?? 0);
}
