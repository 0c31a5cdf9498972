/*
 * Maps INVASIVE rows onto this class. It mixes nullable ints, dates, text and two enums,
 * InvasiveGroup and HumanPartType, with the Deleted, DeleteDate, TransactionDate and
 * TransactionByUser columns also found on IcNurseEvaluation. It shares a nullable YB_IZLEM_ID
 * column with IcNurseEvaluation, but no navigation property links the two classes here.
 * IslemYapanAciklama adds a free-text column next to the int TransactionByUser.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using Lanronix.SivitCare.Ef.Entities.Enums;
using Lanronix.SivitCare.Ef.Entities.Interface;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Lanronix.SivitCare.Ef.Entities;

[Table("INVASIVE")]
public class Invasive : RaldezaEntity, IRaldezaIntId, IDeletedEntity, ITransactionEntity
{
    [Column("YAT_POL"), Display(Name = "")]
    public string YatPol { get; set; }

    [Column("YB_IZLEM_ID"), Display(Name = "")]
    public int? YbIzlemId { get; set; }

    [Column("PROTOKOL_NO"), Display(Name = "")]
    public int? ProtokolNo { get; set; }

    [Column("GIRISIM"), Display(Name = "")]
    public int? Girisim { get; set; }

    [Column("TUP_NO"), Display(Name = "")]
    public int? TupNo { get; set; }

    /// <summary>
    /// TakilanTarih, CikarilmaTarihi and PlanlananDegisimTarihi are DateTime?, so a row with
    /// CIKARILMA_TARIHI still NULL reads back as null; CikarilmaTarihi - TakilanTarih then yields a
    /// null TimeSpan? if either side is null.
    /// </summary>
    [Column("TAKILAN_TARIH"), Display(Name = "")]
    public DateTime? TakilanTarih { get; set; }

    [Column("OTURUM_KODU"), Display(Name = "")]
    public int? OturumKodu { get; set; }

    [Column("CIKARILMA_TARIHI"), Display(Name = "")]
    public DateTime? CikarilmaTarihi { get; set; }

    [Column("CIKARILMA_NEDENI"), Display(Name = "")]
    public string CikarilmaNedeni { get; set; }

    [Column("CIKARAN"), Display(Name = "")]
    public int? Cikaran { get; set; }

    /// <summary>
    /// Under EF Core's default convention, these nullable enums are stored as their underlying
    /// integer values, and NULL reads back as null.
    /// </summary>
    [Column("GRUP"), Display(Name = "")]
    public InvasiveGroup? Grup { get; set; }

    [Column("TAKILMA_YERI"), Display(Name = "")]
    public HumanPartType? TakilmaYeri { get; set; }

    [Column("TUP_SEVIYESI"), Display(Name = "")]
    public int? TupSeviyesi { get; set; }

    [Column("PLANLANAN_DEGISIM_TARIHI"), Display(Name = "")]
    public DateTime? PlanlananDegisimTarihi { get; set; }

    [Column("DELETED"), Display(Name = "")]
    public int? Deleted { get; set; }

    [Column("DELETE_DATE"), Display(Name = "")]
    public DateTime? DeleteDate { get; set; }

    #region IRaldezaIntId
    [Column("ID", Order = 0), Display(Name = "")]
    public int Id { get; set; }
    #endregion

    [Column("TRANSACTION_DATE", Order = 0), Display(Name = "")]
    public DateTime TransactionDate { get; set; }

    [Column("TRANSACTION_BY_USER"), Display(Name = "")]
    public int TransactionByUser { get; set; }

    [Column("ISLEM_YAPAN_ACIKLAMA"), Display(Name = "")]
    public string IslemYapanAciklama { get; set; }
}
