/*
 * Stores one dated row for an optional OnkayitId or YatPol and ProtokolNo pair.
 */
using LanroNix.Model.Interfaces;
using System;

namespace Lanronix.SivitCare.Ef.Entities;

public partial class IcGcs : LanroNix.EntityFrameworkCore.Abstractions.RaldezaEntity, IRaldezaIntId
{
    public string YatPol { get; set; }
    public int? ProtokolNo { get; set; }
    public int? OnkayitId { get; set; }
    public DateTime? Tarih { get; set; }
    public int? Gozler { get; set; }
    public int? MotorCevap { get; set; }
    public int? SozelCevap { get; set; }
    /// <summary>
    /// Glasgow is stored beside Gozler, MotorCevap and SozelCevap, and no code here computes it
    /// from them.
    /// </summary>
    public int? Glasgow { get; set; }

    public int Id { get; set; }
}
