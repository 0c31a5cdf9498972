/*
 * Stores one scoring result per row: a ScoreType in Tur, a float Skor and optional sepsis enums.
 * The row is tied to a record through YatPol, ProtokolNo and OnkayitId. It implements the delete
 * and transaction interfaces, which is why it carries Deleted, DeleteDate and the non-nullable
 * transaction fields.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using Lanronix.SivitCare.Ef.Entities.Enums;
using Lanronix.SivitCare.Ef.Entities.Interface;

namespace Lanronix.SivitCare.Ef.Entities;

public class Score:RaldezaEntity,IRaldezaIntId,IDeletedEntity,ITransactionEntity,IUserTransactionEntity,IDateTransactionEntity
{
    public string YatPol { get; set; }
    public int ProtokolNo { get; set; }
    public int OnkayitId { get; set; }
    public ScoreType Tur { get; set; }
    public float Skor { get; set; }
    /// <summary>
    /// InData and OutData are opaque byte arrays; nothing here records their format.
    /// </summary>
    public byte[] InData { get; set; }
    public byte[] OutData { get; set; }
    public int OturumKodu { get; set; }
    public int? Deleted { get; set; }
    public DateTime? DeleteDate { get; set; }
    public int Id { get; set; }
    public DateTime TransactionDate { get; set; }
    public int TransactionByUser { get; set; }
    public SepsisStatusType? SepsisStatus { get; set; }
    public SepticShockType? SepticShock { get; set; }
}
