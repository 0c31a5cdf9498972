/*
 * Entity row keyed by nullable StokKodu, StokAltKodu and IlacKodu. It holds StokMiktar as
 * decimal?, MinMiktar and KritikMiktar as int?, and MaxMiktar as long?.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using System.ComponentModel.DataAnnotations;

namespace LanroNix.Inpatient.Ef.Entities;

public class StokTakip : RaldezaEntity, IRaldezaIntId
{
    public int Id { get; set; }
    public int? AyniyatEczane { get; set; }
    public int? BirimAdeti { get; set; }
    public decimal? EskiUrunKayit { get; set; }
    public int? IlacKodu { get; set; }
    public int? KritikMiktar { get; set; }
    public long? MaxMiktar { get; set; }
    public int? MinMiktar { get; set; }
    public string RafBilgisi { get; set; }
    public int? SabitKurumId { get; set; }
    public int? StokAltKodu { get; set; }
    public int? StokKodu { get; set; }
    /// <summary>
    /// Comparing StokMiktar with the limits lifts the int or long side to decimal, so 12.5m &lt; 20
    /// is true. Any lifted comparison where either side is null yields false.
    /// </summary>
    public decimal? StokMiktar { get; set; }
    public int? Verilen { get; set; }
}
