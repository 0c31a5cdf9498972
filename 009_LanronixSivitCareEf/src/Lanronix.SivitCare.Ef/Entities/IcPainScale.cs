/*
 * Maps IC_PAIN_SCALE rows onto this class. Besides the Deleted, DeleteDate, TransactionDate and
 * TransactionByUser columns it shares with IcNurseEvaluation, it holds three nullable int columns
 * and the text column AgriDurumuDiger.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using Lanronix.SivitCare.Ef.Entities.Interface;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Lanronix.SivitCare.Ef.Entities;

[Table("IC_PAIN_SCALE")]
public class IcPainScale : RaldezaEntity, IRaldezaIntId, IDeletedEntity, ITransactionEntity
{
    [Column("YAT_POL"), Display(Name = "")]
    public string YatPol { get; set; }

    [Column("PROTOKOL_NO"), Display(Name = "")]
    public int? ProtokolNo { get; set; }

    /// <summary>
    /// AgriSkalasi and PupilSkalasi are int?, so a NULL column reads back as null rather than 0; a
    /// comparison such as AgriSkalasi &gt; 3 evaluates to false when the value is null.
    /// </summary>
    [Column("AGRI_SKALASI"), Display(Name = "")]
    public int? AgriSkalasi { get; set; }

    [Column("AGRI_DURUMU"), Display(Name = "")]
    public int? AgriDurumu { get; set; }

    [Column("AGRI_DURUMU_DIGER"), Display(Name = "")]
    public string AgriDurumuDiger { get; set; }

    [Column("PUPIL_SKALASI"), Display(Name = "")]
    public int? PupilSkalasi { get; set; }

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
}
