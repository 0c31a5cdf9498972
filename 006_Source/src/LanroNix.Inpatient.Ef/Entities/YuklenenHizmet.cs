/*
 * Entity that holds one service record as plain settable properties, with no behaviour of its own.
 * It derives from RaldezaEntity and implements IRaldezaIntId, and its columns are a mix of float,
 * decimal, int, DateTime and string values, many of them nullable.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace LanroNix.Inpatient.Ef.Entities;

public class YuklenenHizmet : RaldezaEntity, IRaldezaIntId
{
    /// <summary>
    /// Adet, Fiyat, HastaPayi and AlisFiyati are float, while MuadilKodu, UrunGirisSirano, DsPuan
    /// and DoktorIdIstemYapan are decimal. C# has no implicit conversion between float and decimal,
    /// so arithmetic that mixes them needs explicit casts.
    /// </summary>
    public float Adet { get; set; }
    public int? DoktorKodu { get; set; }
    public float Fiyat { get; set; }
    public int? GelirKodu { get; set; }
    public int? GrupKodu { get; set; }
    public float? HastaPayi { get; set; }
    public DateTime IslemTarihi { get; set; }
    public int? IslemYapan { get; set; }
    public string? KurumHasta { get; set; }
    public decimal? MuadilKodu { get; set; }
    public int? OnkayitId { get; set; }
    public int ProtokolNo { get; set; }
    public int Id { get; set; }
    public int TetkikKodu { get; set; }
    public string? YatPol { get; set; }
    public float? AlisFiyati { get; set; }
    public decimal? UrunGirisSirano { get; set; }
    public decimal? DsPuan { get; set; }
    public decimal? DoktorIdIstemYapan { get; set; }
}
