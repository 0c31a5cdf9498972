/*
 * Represents one event in a history list, naming its definition, value and date, and optionally
 * its priority and rule type.
 */
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto;

public class HistoryEventDto : RaldezaDto
{
    public int Id { get; set; }
    /// <summary>
    /// DefinitionId may be null while DefinitionName is not, so a name can be present without a
    /// linked definition.
    /// </summary>
    public int? DefinitionId { get; set; }
    public string DefinitionName { get; set; }
    public string Value { get; set; }
    public DateTime Date { get; set; }
    public string? Description { get; set; }
    
    public PriorityType? PriorityType { get; set; }
    
    public bool Active { get; set; }
    
    /// <summary>
    /// Nullable, so an event need not come from a rule.
    /// </summary>
    public RuleType? RuleType { get; set; }
}
