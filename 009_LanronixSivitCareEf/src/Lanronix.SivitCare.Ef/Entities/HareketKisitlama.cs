/*
 * Carries one record in which only OnkayitId and Id are non-nullable ints. Every other field is
 * nullable, so an unset field stays null rather than 0.
 */
using System;

using LanroNix.EntityFrameworkCore.Abstractions;

using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public partial class HareketKisitlama : RaldezaEntity, IRaldezaIntId
{
    public DateTime? KayitTarihi { get; set; }

    public int OnkayitId { get; set; }

    /// <summary>
    /// BagliBolge is a long, wider than the int fields around it, so code that copies it into an
    /// int can overflow.
    /// </summary>
    public long? BagliBolge { get; set; }

    public int? KisitlamaSekli { get; set; }

    public int? IslemYapan { get; set; }

    public int? OturumKodu { get; set; }

    public int? Ekipman { get; set; }

    public int? BagBolgeKontrolu { get; set; }

    public int? FizikselKontrol { get; set; }

    public int? PsikolojikKontrol { get; set; }

    public DateTime? IslemTarihi { get; set; }

    public string Hemsire { get; set; }

    public string GozlemNotu { get; set; }

    /// <summary>
    /// KisilamaBaslangic and KisilamaBitis are separate nullable values, and nothing in this class
    /// relates one to the other.
    /// </summary>
    public DateTime? KisilamaBaslangic { get; set; }

    public DateTime? KisilamaBitis { get; set; }

    /// <summary>
    /// These two are stored as free text, not numbers, so any parsing into an interval is left to
    /// the code that reads them.
    /// </summary>
    public string KontrolAraligi { get; set; }

    public string MobilizasyonAraligi { get; set; }

    public int? KararVerenHekim { get; set; }

    public int? KisitlamaNedeni { get; set; }

    public int? TakipSuresi { get; set; }

    public int? KisitlamaKomplikasyonu { get; set; }

    public int? RamseySedasyon { get; set; }

    public int Id { get; set; }
}
