/*
 * Entity for one service line under YatPol and ProtokolNo. It holds TetkikKodu, a count (Adet), a
 * price (Fiyat), and optional codes, amounts and Medula ids.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public class YuklenenHizmet : RaldezaEntity, IRaldezaIntId
{
    public string YatPol { get; set; }
    public int ProtokolNo { get; set; }
    public DateTime IslemTarihi { get; set; }
    public int? IslemYapan { get; set; }
    /// <summary>
    /// Adet and Fiyat are non-nullable floats, so EF Core treats them as required and they hold
    /// single-precision values. The other amount fields are nullable floats.
    /// </summary>
    public float Adet { get; set; }
    public int? GrupKodu { get; set; }
    public int TetkikKodu { get; set; }
    public float Fiyat { get; set; }
    public string KurumHasta { get; set; }
    public int? GelirKodu { get; set; }
    public int? DoktorKodu { get; set; }
    /// <summary>
    /// Aktif and MuadilKodu are decimal?, while most other flags and codes are int?, so comparisons
    /// against them use decimal values.
    /// </summary>
    public decimal? Aktif { get; set; }
    public int? LisGonderildi { get; set; }
    public float? IndTutar { get; set; }
    public int? IDoktorKodu { get; set; }
    public float? DsPuan { get; set; }
    public decimal? MuadilKodu { get; set; }
    public float? EFaturaTutari { get; set; }
    public int? OnkayitId { get; set; }
    public int? KdvOrani { get; set; }
    public float? HastaPayi { get; set; }
    public string MedulaIslemId { get; set; }
    public int? MuadilId { get; set; }
    public int? IstemNo { get; set; }
    public int? Yil { get; set; }
    public int? OturumKodu { get; set; }
    public int Id { get; set; }
}
