/*
 * Entity keyed by int Id with a required OnkayitId and a nullable DegerlendirmeTuru enum; the rest
 * are nullable ints, dates and strings.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Ef.Entities;

public class FallRiskScale : RaldezaEntity, IRaldezaIntId
{
    public DateTime? KayitTarihi { get; set; }
    public int OnkayitId { get; set; }
    public DegerlendirmeTuru? DegerlendirmeTuru { get; set; }
    public int? Degerlendiren { get; set; }
    /// <summary>
    /// OlcekTuru is a plain int? here, while FallRiskFactor types its OlcekTuru as
    /// FallRiskScaleType?.
    /// </summary>
    public int? OlcekTuru { get; set; }
    public int? IslemYapan { get; set; }
    public int? OturumKodu { get; set; }
    public DateTime? IslemTarihi { get; set; }
    public int? Uyarilar { get; set; }
    public string Aciklama { get; set; }
    public int? ProtokolNo { get; set; }
    public string YatPol { get; set; }
    public int Id { get; set; }
}
