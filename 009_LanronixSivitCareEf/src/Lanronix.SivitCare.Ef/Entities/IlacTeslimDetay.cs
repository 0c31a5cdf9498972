/*
 * Maps ILAC_TESLIM_DETAY rows onto this class. TutanakNo, IlacNo, Miktar and MiadTarihi are
 * nullable, while Id, TransactionDate and TransactionByUser are value types that always hold a
 * value.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using Lanronix.SivitCare.Ef.Entities.Interface;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Lanronix.SivitCare.Ef.Entities;

[Table("ILAC_TESLIM_DETAY")]
public class IlacTeslimDetay : RaldezaEntity, IRaldezaIntId, ITransactionEntity
{
    [Column("TUTANAK_NO"), Display(Name = "")]
    public int? TutanakNo { get; set; }

    [Column("ILAC_NO"), Display(Name = "")]
    public int? IlacNo { get; set; }

    /// <summary>
    /// Miktar is int?, so it holds whole numbers only, and with lifted arithmetic Miktar + 5 is
    /// null whenever Miktar is null.
    /// </summary>
    [Column("MIKTAR"), Display(Name = "")]
    public int? Miktar { get; set; }

    [Column("MIAD_TARIHI"), Display(Name = "")]
    public DateTime? MiadTarihi { get; set; }

    /// <summary>
    /// Entity Id
    /// </summary>
    [Column("ID", Order = 0), Display(Name = "")]
    public int Id { get; set; }

    [Column("TRANSACTION_BY_USER"), Display(Name = "")]
    public int TransactionByUser { get; set; }

    [Column("TRANSACTION_DATE"), Display(Name = "")]
    public DateTime TransactionDate { get; set; }
}
