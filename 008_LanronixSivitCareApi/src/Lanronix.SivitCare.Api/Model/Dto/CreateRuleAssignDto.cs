/*
 * The using static directive brings the nested TriggerTimeType of IcJob into scope without
 * qualification.
 */
using static Lanronix.SivitCare.Ef.Entities.Enums.IcJob;
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto;

/// <summary>
/// Carries the input for assigning a rule to a pre-registration, with a trigger timing, a process
/// date and a free-form payload.
/// </summary>
public class CreateRuleAssignDto : RaldezaDto
{
    public int PreRegisterId { get; set; }
    public TriggerTimeType TriggerTimeType { get; set; }
    public DateTime ProcessDate { get; set; }
    /// <summary>
    /// Typed as object, so any shape of payload can be passed and nothing here constrains it.
    /// </summary>
    public object? Data { get; set; }
}
