/*
 * Holds one VitalFinding record per OnkayitId, taken at IslemTarihi by IslemYapan. Every
 * measurement is nullable, so a missing reading stays null instead of 0.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using System;

namespace Lanronix.SivitCare.Ef.Entities;

public class VitalFinding : RaldezaEntity, IRaldezaIntId
{
    public DateTime IslemTarihi { get; set; }

    public int IslemYapan { get; set; }

    /// <summary>
    /// İşlem Yapan Kullanıcıya Ait Oturum Kodu.
    /// </summary>
    public int OturumKodu { get; set; }

    public int OnkayitId { get; set; }

    /// <summary>
    /// The measurements are float?, while BasCevresi is int?, so a fractional value for BasCevresi
    /// cannot be stored.
    /// </summary>
    public float? Agirlik { get; set; }

    public float? Nabiz { get; set; }

    public float? SistolikKanBasinci { get; set; }

    public float? DiastolikKanBasinci { get; set; }

    public float? Boy { get; set; }

    public float? VucutIsisi { get; set; }

    public int? Goster { get; set; }

    public int? BasCevresi { get; set; }
    public int Id { get; set; }
    public VitalFinding() { }
}
