/*
 * Maps MEDICINE_ACTIVE_INGREDIENT rows onto this class. Unlike most entities here, it does not
 * implement IRaldezaIntId, and its Id is a nullable int.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Lanronix.SivitCare.Ef.Entities;

[Table("MEDICINE_ACTIVE_INGREDIENT")]
public class MedicineActiveIngredient : RaldezaEntity
{
    [Column("ETKIN_MADDE_KODU"), Display(Name = "")]
    public string EtkinMaddeKodu { get; set; }

    [Column("ETKIN_MADDE_ADI"), Display(Name = "")]
    public string EtkinMaddeAdi { get; set; }

    /// <summary>
    /// IcerikMiktari and AdetMiktar are strings, so ordering by them compares text: "10" sorts
    /// before "9".
    /// </summary>
    [Column("ICERIK_MIKTARI"), Display(Name = "")]
    public string IcerikMiktari { get; set; }

    [Column("FORM"), Display(Name = "")]
    public string Form { get; set; }

    [Column("ADET_MIKTAR"), Display(Name = "")]
    public string AdetMiktar { get; set; }

    [Column("UZUN_ADI"), Display(Name = "")]
    public string UzunAdi { get; set; }

    /// <summary>
    /// Aktif and YurtDisiTeminli are int?, so an equality filter on either one skips rows where
    /// that column is NULL.
    /// </summary>
    [Column("AKTIF"), Display(Name = "")]
    public int? Aktif { get; set; }

    [Column("GUNCELLEME_TARIHI"), Display(Name = "")]
    public DateTime? GuncellemeTarihi { get; set; }

    [Column("ID"), Display(Name = "")]
    public int? Id { get; set; }

    [Column("SORGULAMA_TARIHI"), Display(Name = "")]
    public DateTime? SorgulamaTarihi { get; set; }

    [Column("YURT_DISI_TEMINLI"), Display(Name = "")]
    public int? YurtDisiTeminli { get; set; }
}
