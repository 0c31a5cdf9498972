/*
 * Holds a two-sided record with a note and a date for each side, and implements IRaldezaIntId
 * without deriving from RaldezaEntity.
 */
using System;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public partial class HemsireNobetTeslim : IRaldezaIntId
{
    public int Id { get; set; }

    public int PolserAlt { get; set; }

    /// <summary>
    /// TeslimAlan is nullable while TeslimEden is not, so a record can exist with only the
    /// TeslimEden side filled.
    /// </summary>
    public decimal? TeslimAlan { get; set; }

    public string TeslimAlanNot { get; set; }

    public DateTime? TeslimAlmaTarihi { get; set; }

    public decimal TeslimEden { get; set; }

    public string TeslimEdenNot { get; set; }

    public DateTime? TeslimEtmeTarihi { get; set; }

    public string Ameliyathane { get; set; }
}
