/*
 * Keeps one latest value as a string for a required PreRegisterId and Date, tagged by three
 * optional enum kinds.
 */
using System;

using LanroNix.EntityFrameworkCore.Abstractions;

using Lanronix.SivitCare.Ef.Entities.Enums;

using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public partial class IcLatestValue : RaldezaEntity, IRaldezaIntId
{
    public int PreRegisterId { get; set; }
    public DateTime Date { get; set; }
    /// <summary>
    /// ValueType, VitalType and ScoreType are independent, and the class does not require exactly
    /// one of them to be set.
    /// </summary>
    public LatestValueType? ValueType { get; set; }
    public VitalDefType? VitalType { get; set; }
    public ScoreType? ScoreType { get; set; }
    public string Value { get; set; }
    public int Id { get; set; }
}
