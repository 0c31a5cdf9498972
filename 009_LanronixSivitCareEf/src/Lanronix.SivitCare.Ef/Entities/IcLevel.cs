/*
 * Maps IC_LEVEL rows onto this class through the Table and Column attributes; every mapped
 * property is a non-nullable value type, so none of them can carry a database NULL.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using Lanronix.SivitCare.Ef.Entities.Interface;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Lanronix.SivitCare.Ef.Entities;

[Table("IC_LEVEL")]
public class IcLevel : RaldezaEntity, IRaldezaIntId, ITransactionEntity
{
    [Column("STEP_LEVEL"), Display(Name = "")]
    public int StepLevel { get; set; }

    [Column("PRE_REGISTER_ID"), Display(Name = "")]
    public int PreRegisterId { get; set; }

    [Column("ID"), Display(Name = "")]
    public int Id { get; set; }

    [Column("TRANSACTION_BY_USER"), Display(Name = "")]
    public int TransactionByUser { get; set; }

    /// <summary>
    /// Left unset, TransactionDate saves as DateTime.MinValue, and TransactionByUser saves as 0.
    /// </summary>
    [Column("TRANSACTION_DATE"), Display(Name = "")]
    public DateTime TransactionDate { get; set; }
}
