/*
 * Maps IC_PATIENT_RESTRICTION_DETAIL rows onto this class. HastaKisitlamaId is a non-nullable int
 * with the same type as IcPatientRestriction.Id, but no navigation property or foreign-key
 * attribute ties the two classes together here. The remaining columns mix four nullable enums,
 * free-text strings and nullable ints, plus the TransactionDate and TransactionByUser pair found
 * in each class here that lists ITransactionEntity.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using Lanronix.SivitCare.Ef.Entities.Enums.Restriction;
using Lanronix.SivitCare.Ef.Entities.Interface;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Lanronix.SivitCare.Ef.Entities;

[Table("IC_PATIENT_RESTRICTION_DETAIL")]
public class IcPatientRestrictionDetail : RaldezaEntity, IRaldezaIntId, ITransactionEntity
{
    /// <summary>
    /// Left unset, HastaKisitlamaId saves as 0 rather than NULL, because an int cannot hold null.
    /// </summary>
    [Column("HASTA_KISITLAMA_ID"), Display(Name = "")]
    public int HastaKisitlamaId { get; set; }

    [Column("DAVRANIS"), Display(Name = "")]
    public RestrictionBehaviour? Davranis { get; set; }

    [Column("DOLASIM"), Display(Name = "")]
    public RestrictionCirculation? Dolasim { get; set; }

    [Column("BESLENME"), Display(Name = "")]
    public RestrictionNutrition? Beslenme { get; set; }

    /// <summary>
    /// Eliminasyon, Hijyen, Mobilizasyon and OksijenIhtiyaci are strings, unlike the enum-typed
    /// Davranis, Dolasim and Beslenme, so EF Core writes whatever text is assigned without checking
    /// it against a fixed set.
    /// </summary>
    [Column("ELIMINASYON"), Display(Name = "")]
    public string Eliminasyon { get; set; }

    [Column("HIJYEN"), Display(Name = "")]
    public string Hijyen { get; set; }

    [Column("MOBILIZASYON"), Display(Name = "")]
    public string Mobilizasyon { get; set; }

    [Column("OKSIJEN_IHTIYACI"), Display(Name = "")]
    public string OksijenIhtiyaci { get; set; }

    [Column("KOMPLIKASYON"), Display(Name = "")]
    public RestrictionComplication? Komplikasyon { get; set; }

    [Column("KOMPLIKASYON_ACIKLAMA"), Display(Name = "")]
    public string KomplikasyonAciklama { get; set; }

    [Column("KISITLI_BOLGE_ISISI"), Display(Name = "")]
    public int? KisitliBolgeIsisi { get; set; }

    [Column("DEGERLENDIRME_NOTU"), Display(Name = "")]
    public string DegerlendirmeNotu { get; set; }

    #region IRaldezaIntId
    [Column("ID", Order = 0), Display(Name = "")]
    public int Id { get; set; }
    #endregion

    [Column("TRANSACTION_BY_USER"), Display(Name = "")]
    public int TransactionByUser { get; set; }

    [Column("TRANSACTION_DATE"), Display(Name = "")]
    public DateTime TransactionDate { get; set; }

    [Column("DEGERLENDIREN_HEMSIRE"), Display(Name = "")]
    public int? DegerlendirenHemsire { get; set; }

    [Column("FIZIKSEL_KONTROL"), Display(Name = "")]
    public int? FizikselKontrol { get; set; }

    [Column("PSIKOLOJIK_KONTROL"), Display(Name = "")]
    public int? PsikolojikKontrol { get; set; }

    [Column("EKIPMAN"), Display(Name = "")]
    public int? Ekipman { get; set; }

    [Column("BAGLI_BOLGENIN_KONTROLU"), Display(Name = "")]
    public int? BagliBolgeninKontrolu { get; set; }

    [Column("TAKIP_SURESI"), Display(Name = "")]
    public int? TakipSuresi { get; set; }

    [Column("RAMSEY_SEDASYON"), Display(Name = "")]
    public int? RamseySedasyon { get; set; }
}
