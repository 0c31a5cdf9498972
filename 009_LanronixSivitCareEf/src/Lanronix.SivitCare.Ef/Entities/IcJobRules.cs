/*
 * Defines one job rule for a required InstitutionId and an optional BranchId. It holds a job type,
 * a trigger type, Expression text and start and end offsets.
 */
using LanroNix.EntityFrameworkCore.Abstractions;

using static Lanronix.SivitCare.Ef.Entities.Enums.IcJob;

using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public partial class IcJobRules : RaldezaEntity, IRaldezaIntId
{
    public int? BranchId { get; set; }

    public JobType JobType { get; set; }

    public TriggerTimeType TriggerTimeType { get; set; }

    public string Expression { get; set; }

    public string Description { get; set; }

    public JobStartTimeType? StartTimeType { get; set; }

    /// <summary>
    /// Each offset is split into an int value and a TimeType unit, both nullable. A value without
    /// its unit, or a unit without its value, leaves the span undefined.
    /// </summary>
    public int? StartTimeValue { get; set; }

    public TimeType? StartTimeValueType { get; set; }

    public int? EndTimeValue { get; set; }

    public TimeType? EndTimeValueType { get; set; }

    public JobAssignType AssignType { get; set; }

    public int? AssignUserId { get; set; }

    public int InstitutionId { get; set; }

    /// <summary>
    /// Active is a non-nullable int, so it is 0 when not set.
    /// </summary>
    public int Active { get; set; }

    public int Id { get; set; }
}
