/*
 * Entity keyed by int Id in which RasyonTarihi and RefId are required and every other column
 * accepts null.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public class DytHastaRasyon : RaldezaEntity, IRaldezaIntId
{
    /// <summary>
    /// RasyonTarihi is a non-nullable DateTime, so an unset value saves as DateTime.MinValue.
    /// </summary>
    public DateTime RasyonTarihi { get; set; }
    public int RefId { get; set; }
    public int? OnkayitId { get; set; }
    public int? Tur { get; set; }
    public int? BeslenmeSekli { get; set; }
    public int? IslemYapan { get; set; }
    public DateTime? IslemTarihi { get; set; }
    public int? OturumKodu { get; set; }
    public int? DagitimYeri { get; set; }
    public DateTime? KayitTarihi { get; set; }
    public int? Kilit { get; set; }
    public int? RasyonOgun { get; set; }
    public int Id { get; set; }
}
