/*
 * Entity keyed by int Id whose id-style columns are nullable decimals, with Durduran and Reddeden
 * each followed by a nullable DateTime column.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public class EhuOnayTakip : RaldezaEntity, IRaldezaIntId
{
    public int Id { get; set; }
    public DateTime? KayitTarihi { get; set; }
    public decimal? KonsulteId { get; set; }
    public decimal? OrderUygulamaAyrintiId { get; set; }
    public decimal? IlacKodu { get; set; }
    /// <summary>
    /// KacSaatSonraOnayGerekli is the one nullable int among the decimal columns.
    /// </summary>
    public int? KacSaatSonraOnayGerekli { get; set; }
    public decimal? OnkayitId { get; set; }
    public decimal? IslemYapan { get; set; }
    public decimal? ReceteAyrintiId { get; set; }
    public decimal? Durduran { get; set; }
    public DateTime? DurdurmaTarihi { get; set; }
    public decimal? Reddeden { get; set; }
    public DateTime? RedTarihi { get; set; }
}
