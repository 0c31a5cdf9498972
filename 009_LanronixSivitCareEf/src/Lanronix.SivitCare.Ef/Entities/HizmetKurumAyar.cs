/*
 * Links a TetkikKodu to a SabitKurumId, both required, with optional settings and link codes for
 * each pair.
 */
using LanroNix.EntityFrameworkCore.Abstractions;

using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public partial class HizmetKurumAyar : RaldezaEntity, IRaldezaIntId
{
    public int TetkikKodu { get; set; }

    public int SabitKurumId { get; set; }

    public int? Goster { get; set; }

    public int? RandevuBaglanti { get; set; }

    /// <summary>
    /// RandevuBaglanti and RandevuBaglantiAlt are independent nullable ints, so either can be set
    /// without the other.
    /// </summary>
    public int? RandevuBaglantiAlt { get; set; }

    public int? RbysRaporTuru { get; set; }

    public int? AlternatifTip { get; set; }

    public int? BaglantiliPaketKodu { get; set; }

    public int Id { get; set; }
}
