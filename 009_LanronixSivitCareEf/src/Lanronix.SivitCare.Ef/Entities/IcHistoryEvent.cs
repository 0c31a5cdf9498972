/*
 * Records one event with a required ProtocolNo and Date, a free-text Value, an optional priority
 * and rule type, and optional int links.
 */
using LanroNix.Model.Interfaces;

using Lanronix.SivitCare.Ef.Entities.Enums;

using System;

namespace Lanronix.SivitCare.Ef.Entities;

public partial class IcHistoryEvent : LanroNix.EntityFrameworkCore.Abstractions.RaldezaEntity, IRaldezaIntId
{
    public int ProtocolNo { get; set; }
    public string YatPol { get; set; }
    public int? VitalDefinitionId { get; set; }
    /// <summary>
    /// Value is a string, so any number or text it holds is kept as text and must be parsed by the
    /// reader.
    /// </summary>
    public string Value { get; set; }
    public DateTime Date { get; set; }
    public string Description { get; set; }
    public PriorityType? PriorityType { get; set; }
    public int? YbUyariId { get; set; }
    public int? Aktif { get; set; }
    public RuleType? KuralTipi { get; set; }

    public int Id { get; set; }
}
