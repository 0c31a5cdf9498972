/*
 * Assigns one job to a visit over a time span. The using static directive lets the nested
 * JobAssignType of IcJob be named without the IcJob prefix.
 */
using LanroNix.Model.Interfaces;

using System;

using static Lanronix.SivitCare.Ef.Entities.Enums.IcJob;

namespace Lanronix.SivitCare.Ef.Entities;

public partial class IcJobAssign : LanroNix.EntityFrameworkCore.Abstractions.RaldezaEntity, IRaldezaIntId
{
    public int VisitId { get; set; }

    public int JobId { get; set; }

    public string Description { get; set; }

    public DateTime RecordDate { get; set; }

    public DateTime StartDate { get; set; }

    /// <summary>
    /// EndDate is nullable while StartDate is required, so an open-ended assignment keeps EndDate
    /// null.
    /// </summary>
    public DateTime? EndDate { get; set; }

    public JobAssignType AssignType { get; set; }

    /// <summary>
    /// AssignType is required but AssignUserId is optional, so an assignment can carry a type with
    /// no user.
    /// </summary>
    public int? AssignUserId { get; set; }

    public DateTime? ApplyTime { get; set; }

    public int Id { get; set; }
}
