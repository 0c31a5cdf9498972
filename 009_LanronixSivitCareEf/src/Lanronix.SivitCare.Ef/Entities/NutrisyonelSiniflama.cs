/*
 * Holds one classification row with an optional enum class, body measurements as nullable doubles,
 * several decimal keys, audit columns and a YatPol plus ProtokolNo pair. Nothing here computes
 * Malnutrisyon or SinifTipi from the measurements.
 */
using System.ComponentModel.DataAnnotations;
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Ef.Entities;

public class NutrisyonelSiniflama:RaldezaEntity,IRaldezaIntId
{
    
    public int Id { get; set; }
    public decimal? OnkayitNo { get; set; }
    public NutritionClassType? SinifTipi { get; set; }
    public double? YgAgirlik { get; set; }
    public double? YgSaglikAgirlik { get; set; }
    public double? YgBoy { get; set; }
    public double? YgSaglikBoy { get; set; }
    public double? BgAgirlik { get; set; }
    public double? BgSaglikBoy { get; set; }
    public decimal? Malnutrisyon { get; set; }
    public DateTime? KayitTarihi { get; set; }
    public decimal? KayitYapan { get; set; }
    public decimal? OturumKodu { get; set; }
    public DateTime? IslemTarihi { get; set; }
    public decimal? IslemYapan { get; set; }
    public double? BasCevresi { get; set; }
    
    public double? GogusCevresi { get; set; }
    public decimal? KrmdinsOturumId { get; set; }

    public DateTime? KrmdinsDate { get; set; }

    public decimal? RaldezaLastupOturumId { get; set; }

    public DateTime? RaldezaLastUpdate { get; set; }

    public decimal? RaldezaVersiyon { get; set; }
    /// <summary>
    /// MaxLength(1) allows a single character, which is enough for a value such as the "Y" that
    /// Onkayit.YuklenenProtokol compares YatPol against.
    /// </summary>
    [MaxLength(1)]
    public string? YatPol { get; set; }
    public decimal? ProtokolNo { get; set; }
}
