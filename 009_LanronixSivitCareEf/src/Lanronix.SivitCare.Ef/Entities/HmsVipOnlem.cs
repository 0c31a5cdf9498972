/*
 * Holds one checklist row on a required Tarih, with four nullable int checks and a Goster value.
 */
using System;

using LanroNix.EntityFrameworkCore.Abstractions;

using Lanronix.SivitCare.Ef.Entities.Interface;

using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public partial class HmsVipOnlem : RaldezaEntity, IRaldezaIntId, ITransactionEntity
{
    public DateTime Tarih { get; set; }

    public int? EndotrakealMekanik { get; set; }

    public int? YatakBasiYukseltilmesi { get; set; }

    public int? SedasyonTatili { get; set; }

    public int? AgizBakimiUygun { get; set; }

    public int? Goster { get; set; }

    /// <summary>
    /// OnkayitId is nullable here, unlike in the other Hms checklist classes, so a row can be kept
    /// without it. SabitKurumId is stored beside it.
    /// </summary>
    public int? OnkayitId { get; set; }

    public int? SabitKurumId { get; set; }

    public int Id { get; set; }
    public int TransactionByUser { get; set; }
    public DateTime TransactionDate { get; set; }
}
