/*
 * Maps IC_PATIENT_RESTRICTION rows onto this class, mixing nullable long, int, DateTime and enum
 * columns. Unlike IcNurseEvaluation, it lists IDeletedEntity but not ITransactionEntity, and it
 * records its action time and user in ISLEM_TARIHI and ISLEM_YAPAN rather than in TRANSACTION_
 * columns; both of those are non-nullable.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using Lanronix.SivitCare.Ef.Entities.Enums.Restriction;
using Lanronix.SivitCare.Ef.Entities.Interface;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Lanronix.SivitCare.Ef.Entities;

[Table("IC_PATIENT_RESTRICTION")]
public class IcPatientRestriction : RaldezaEntity, IRaldezaIntId, IDeletedEntity
{
    /// <summary>
    /// KisitlamaNedeni, AlinanOnlemler and KaldirmaKriteri are long?, which is wider than the int
    /// columns around them, so a value above int.MaxValue (2,147,483,647) fits here but not in an
    /// int variable.
    /// </summary>
    [Column("KISITLAMA_NEDENI"), Display(Name = "")]
    public long? KisitlamaNedeni { get; set; }

    [Column("ALINAN_ONLEMLER"), Display(Name = "")]
    public long? AlinanOnlemler { get; set; }

    [Column("KALDIRMA_KRITERI"), Display(Name = "")]
    public long? KaldirmaKriteri { get; set; }

    [Column("YAT_POL"), Display(Name = "")]
    public string YatPol { get; set; }

    [Column("PROTOKOL_NO"), Display(Name = "")]
    public int? ProtokolNo { get; set; }

    [Column("OTURUM_KODU"), Display(Name = "")]
    public int? OturumKodu { get; set; }

    [Column("KALDIRMA_TARIHI"), Display(Name = "")]
    public DateTime? KaldirmaTarihi { get; set; }

    /// <summary>
    /// Under EF Core's default convention, a nullable enum is stored as its underlying integer, and
    /// NULL maps to null rather than to the enum's zero member.
    /// </summary>
    [Column("KISITLAMA_TIPI"), Display(Name = "")]
    public RestrictionType? KisitlamaTipi { get; set; }

    [Column("KARAR_VEREN_HEKIM"), Display(Name = "")]
    public int? KararVerenHekim { get; set; }

    [Column("KISITLAMA_YONTEMI"), Display(Name = "")]
    public RestrictionMethod? KisitlamaYontemi { get; set; }

    [Column("BAGLI_BOLGE"), Display(Name = "")]
    public long? BagliBolge { get; set; }

    [Column("KALDIRMA_NOTU"), Display(Name = "")]
    public string KaldirmaNotu { get; set; }

    [Column("ONKAYIT_ID"), Display(Name = "")]
    public int? OnkayitId { get; set; }

    [Column("ISLEM_TARIHI"), Display(Name = "")]
    public DateTime IslemTarihi { get; set; }

    [Column("ISLEM_YAPAN"), Display(Name = "")]
    public int IslemYapan { get; set; }

    [Column("DELETED"), Display(Name = "")]
    public int? Deleted { get; set; }

    [Column("DELETE_DATE"), Display(Name = "")]
    public DateTime? DeleteDate { get; set; }

    #region IRaldezaIntId
    [Column("ID", Order = 0), Display(Name = "")]
    public int Id { get; set; }
    #endregion
}
