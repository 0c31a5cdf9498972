/*
 * Entity keyed by int Id where every other column is nullable, including the Degistirildi and
 * HastaRefakat strings and a float? SatisFiyati.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public class DytYemekServisDagitim : RaldezaEntity, IRaldezaIntId
{
    public int? OnkayitId { get; set; }
    public int? ProtokolNo { get; set; }
    public DateTime? IslemTarihi { get; set; }
    public int? PaketKodu { get; set; }
    public int? IslemYapan { get; set; }
    public int? OturumKodu { get; set; }
    public string? Degistirildi { get; set; }
    public string? HastaRefakat { get; set; }
    /// <summary>
    /// SatisFiyati is single-precision, holding about seven significant digits.
    /// </summary>
    public float? SatisFiyati { get; set; }
    public int? OgunKodu { get; set; }
    public int? Goster { get; set; }
    public int Id { get; set; }
}
