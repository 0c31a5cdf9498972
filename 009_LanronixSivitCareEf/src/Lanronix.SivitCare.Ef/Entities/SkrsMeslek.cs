/*
 * Stores one SkrsMeslek record under an int Id. Kodu and GosterimSirasi are nullable decimals,
 * while UstId and Aktif are non-nullable decimals that default to 0.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public class SkrsMeslek : RaldezaEntity, IRaldezaIntId
{
    public string Adi { get; set; }

    public decimal? Kodu { get; set; }

    public decimal UstId { get; set; }

    public decimal Aktif { get; set; }

    public decimal? GosterimSirasi { get; set; }

    public int? IskurKodu { get; set; }
    public int Id { get; set; }
    public SkrsMeslek() { }
}
