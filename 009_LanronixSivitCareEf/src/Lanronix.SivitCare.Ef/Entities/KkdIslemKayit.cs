/*
 * Maps KKD_ISLEM_KAYIT rows onto this class. OnkayitId and PaketDetayKodu are non-nullable ints,
 * so every row carries both; PaketDetayKodu has the same type as KkdPaketDetay.Id, but no
 * navigation property or foreign-key attribute ties the two here. The remaining columns, including
 * Turu, are nullable.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using Lanronix.SivitCare.Ef.Entities.Enums;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Lanronix.SivitCare.Ef.Entities;

/// <summary>
/// Klinik Karar Destek Sistemi İşlem Kayıtları
/// </summary>
[Table("KKD_ISLEM_KAYIT")]
public class KkdIslemKayit : RaldezaEntity, IRaldezaIntId
{
    [Column("ONKAYIT_ID"), Display(Name = "")]
    public int OnkayitId { get; set; }

    [Column("PAKET_DETAY_KODU"), Display(Name = "")]
    public int PaketDetayKodu { get; set; }

    [Column("DEGER"), Display(Name = "")]
    public int? Deger { get; set; }

    [Column("ISLEM_YAPAN"), Display(Name = "")]
    public int? IslemYapan { get; set; }

    [Column("OTURUM_KODU"), Display(Name = "")]
    public int? OturumKodu { get; set; }

    [Column("ISLEM_TARIHI"), Display(Name = "")]
    public DateTime? IslemTarihi { get; set; }

    /// <summary>
    /// Under EF Core's default convention, Turu is stored as the ClinicalDecisionType's underlying
    /// integer, and NULL reads back as null.
    /// </summary>
    [Column("TURU"), Display(Name = "")]
    public ClinicalDecisionType? Turu { get; set; }

    [Column("LD_ID"), Display(Name = "")]
    public int? LdId { get; set; }

    [Column("LAB_TETKIK_KODU"), Display(Name = "")]
    public int? LabTetkikKodu { get; set; }

    #region IRaldezaIntId
    [Column("ID", Order = 0), Display(Name = "")]
    public int Id { get; set; }
    #endregion
}
