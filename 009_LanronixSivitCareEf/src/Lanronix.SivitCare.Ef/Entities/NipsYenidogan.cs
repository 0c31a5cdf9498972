/*
 * The class has no Table or Column attributes, so its table and column names come from EF Core's
 * conventions or from Fluent configuration; OnkayitSiraNo is the only non-nullable decimal, and
 * the remaining decimal properties are decimal?.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public class NipsYenidogan : RaldezaEntity, IRaldezaIntId
{
    public int Id { get; set; }

    public decimal OnkayitSiraNo { get; set; }

    public DateTime? IslemTarihi { get; set; }

    public decimal? IslemYapan { get; set; }

    public decimal? OturumKodu { get; set; }

    public decimal? AgriTaniLamaId { get; set; }

    public decimal? KrmdinsOturumId { get; set; }

    public DateTime? KrmdinsDate { get; set; }

    public decimal? RaldezaLastupOturumId { get; set; }

    public DateTime? RaldezaLastUpdate { get; set; }

    public decimal? RaldezaVersiyon { get; set; }
}
