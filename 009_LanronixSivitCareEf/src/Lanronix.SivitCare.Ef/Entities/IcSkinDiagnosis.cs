/*
 * Maps IC_SKIN_DIAGNOSIS rows onto this class. Apart from Id, TransactionDate and
 * TransactionByUser, every column is nullable, so an insert can leave any of them NULL. It lists
 * ITransactionEntity but not IDeletedEntity and has no Deleted or DeleteDate column.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using Lanronix.SivitCare.Ef.Entities.Interface;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Lanronix.SivitCare.Ef.Entities;

[Table("IC_SKIN_DIAGNOSIS")]
public class IcSkinDiagnosis : RaldezaEntity, IRaldezaIntId, ITransactionEntity
{
    [Column("BASI_YARASI"), Display(Name = "")]
    public int? BasiYarasi { get; set; }

    [Column("YAT_POL"), Display(Name = "")]
    public string YatPol { get; set; }

    [Column("PROTOKOL_NO"), Display(Name = "")]
    public int? ProtokolNo { get; set; }

    /// <summary>
    /// Deger is a long?, so a value past int.MaxValue fits here.
    /// </summary>
    [Column("DEGER"), Display(Name = "")]
    public long? Deger { get; set; }

    [Column("DEGER_ACIKLAMA"), Display(Name = "")]
    public string DegerAciklama { get; set; }

    [Column("OTURUM_KODU"), Display(Name = "")]
    public int? OturumKodu { get; set; }

    #region IRaldezaIntId
    [Column("ID", Order = 0), Display(Name = "")]
    public int Id { get; set; }
    #endregion

    [Column("TRANSACTION_DATE", Order = 0), Display(Name = "")]
    public DateTime TransactionDate { get; set; }

    [Column("TRANSACTION_BY_USER"), Display(Name = "")]
    public int TransactionByUser { get; set; }
}
