/*
 * Entity keyed by int Id in which the id-style int columns are all required; only IslemTarihi and
 * OnaySuresi accept null.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public class EhuKayit : RaldezaEntity, IRaldezaIntId
{
    public int Id { get; set; }
    /// <summary>
    /// These columns are int here but decimal? in EhuOnayTakip, so comparing or joining the two
    /// needs a conversion.
    /// </summary>
    public int OrderUygulamaAyrintiId { get; set; }
    public int IlacKodu { get; set; }
    public int OnKayitId { get; set; }
    public int IslemYapanId { get; set; }
    public int OturumId { get; set; }
    public DateTime? IslemTarihi { get; set; }
    public int KonsulteId { get; set; }
    public int? OnaySuresi { get; set; }
    public int ReceteId { get; set; }
}
