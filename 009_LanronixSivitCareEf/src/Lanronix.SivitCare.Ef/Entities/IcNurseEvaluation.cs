/*
 * Maps IC_NURSE_EVALUATION rows onto this class, one Column attribute per property; the nullable
 * ints and dates let NULL columns come through as null, while Id, TransactionDate and
 * TransactionByUser are plain value types that always hold a value.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using Lanronix.SivitCare.Ef.Entities.Interface;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Lanronix.SivitCare.Ef.Entities;

/// <summary>
/// Hemşire Değerlendirme
/// </summary>
[Table("IC_NURSE_EVALUATION")]
public class IcNurseEvaluation : RaldezaEntity, IRaldezaIntId, IDeletedEntity, ITransactionEntity
{
    [Column("YB_IZLEM_ID"), Display(Name = "")]
    public int? YbIzlemId { get; set; }

    [Column("YAT_POL"), Display(Name = "")]
    public string YatPol { get; set; }

    [Column("PROTOKOL_NO"), Display(Name = "")]
    public int? ProtokolNo { get; set; }

    [Column("DEGERLENDIRME"), Display(Name = "")]
    public string Degerlendirme { get; set; }

    [Column("OTURUM_KODU"), Display(Name = "")]
    public int? OturumKodu { get; set; }

    /// <summary>
    /// Deleted is a nullable int, so NULL and 0 arrive as distinct values; nothing in this class
    /// gives either one a meaning.
    /// </summary>
    [Column("DELETED"), Display(Name = "")]
    public int? Deleted { get; set; }

    [Column("DELETE_DATE"), Display(Name = "")]
    public DateTime? DeleteDate { get; set; }

    #region IRaldezaIntId
    [Column("ID", Order = 0), Display(Name = "")]
    public int Id { get; set; }
    #endregion

    /// <summary>
    /// TransactionDate left unset saves as DateTime.MinValue, and a NULL in TRANSACTION_DATE cannot
    /// be read into it.
    /// </summary>
    [Column("TRANSACTION_DATE", Order = 0), Display(Name = "")]
    public DateTime TransactionDate { get; set; }

    [Column("TRANSACTION_BY_USER"), Display(Name = "")]
    public int TransactionByUser { get; set; }
}
