/*
 * Describes one service item with a string code, three optional float prices and assorted nullable
 * settings.
 */
using System;

using LanroNix.EntityFrameworkCore.Abstractions;

using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public partial class HizmetKalemi : RaldezaEntity, IRaldezaIntId
{
    public string HizmetKodu { get; set; }
    public string TetkikIsmi { get; set; }
    /// <summary>
    /// float keeps about seven significant digits, so 12345.678 is stored only approximately, and
    /// totals built from these fields can drift by small amounts.
    /// </summary>
    public float? Fiyat1 { get; set; }
    public float? Fiyat2 { get; set; }
    public float? Fiyat3 { get; set; }
    /// <summary>
    /// Int16 holds values from -32768 to 32767. Nothing in this class links it to the three price
    /// fields.
    /// </summary>
    public Int16? AktifFiyat { get; set; }
    public string GrupKodu { get; set; }
    public string UstGrupKodu { get; set; }
    public string Secili { get; set; }
    public int? GelirKodu { get; set; }
    public int? Goster { get; set; }
    public int? DsPuan { get; set; }
    public string KodAra { get; set; }
    public string KestirmeKod { get; set; }
    public int? RandevuBaglanti { get; set; }
    public int? YbBasamak { get; set; }
    public int Id { get; set; }
    public string SadeceF11Paneli { get; set; }
}
