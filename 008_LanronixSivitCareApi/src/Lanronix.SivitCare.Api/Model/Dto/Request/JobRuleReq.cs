/*
 * Rule for creating jobs: job type, trigger timing with an expression, optional start and end
 * offsets, and an assignment mode with an optional user id.
 */
using LanroNix.Model.Dto.Abstractions;
using Lanronix.SivitCare.Ef.Entities.Enums;
using static Lanronix.SivitCare.Ef.Entities.Enums.IcJob;

namespace Lanronix.SivitCare.Api.Model.Dto.Request;

public class JobRuleReq : RaldezaDto
{
    public int? BranchId { get; set; }
    public JobType JobType { get; set; }
    public TriggerTimeType TriggerTimeType { get; set; }
    public string Expression { get; set; }
    public string Description { get; set; }
    public JobStartTimeType? StartTimeType { get; set; }
    /// <summary>
    /// Each offset value is paired by name with the TimeType that follows it; both halves are
    /// nullable and bind as null when omitted.
    /// </summary>
    public int? StartTimeValue { get; set; }
    public TimeType? StartTimeValueType { get; set; }
    public int? EndTimeValue { get; set; }
    public TimeType? EndTimeValueType { get; set; }
    public JobAssignType AssignType { get; set; }
    public int? AssignUserid { get; set; }
}
