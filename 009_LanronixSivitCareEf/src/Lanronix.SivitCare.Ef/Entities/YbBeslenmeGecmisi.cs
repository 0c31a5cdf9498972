/*
 * Stores an int Kodu for an OnkayitId under an int Id. It implements the three transaction
 * interfaces next to non-nullable TransactionDate and TransactionByUser, which default to
 * DateTime.MinValue and 0.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using Lanronix.SivitCare.Ef.Entities.Interface;
using System;

namespace Lanronix.SivitCare.Ef.Entities;

public class YbBeslenmeGecmisi : RaldezaEntity, IRaldezaIntId, ITransactionEntity, IUserTransactionEntity, IDateTransactionEntity
{
    public int Kodu { get; set; }

    public int OnkayitId { get; set; }
    public int Id { get; set; }

    public DateTime TransactionDate { get; set; }

    public int TransactionByUser { get; set; }
    public YbBeslenmeGecmisi() { }
}
