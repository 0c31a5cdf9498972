/*
 * Records one checklist of nullable int answers for a required OnkayitId, with an optional Tarih,
 * a TakiliGeldi string and the transaction user and time.
 */
using System;

using LanroNix.EntityFrameworkCore.Abstractions;

using Lanronix.SivitCare.Ef.Entities.Interface;

using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public partial class HmsUrinerKatetTakOnlem : RaldezaEntity, IRaldezaIntId, ITransactionEntity
{
    public int? Goster { get; set; }

    public int OnkayitId { get; set; }

    public int? KataterGerekliMi { get; set; }

    public int? KatatereAlternatif { get; set; }

    public int? UygOnceElHijyeni { get; set; }

    public int? AseptikTeknigeUygun { get; set; }

    /// <summary>
    /// IkiSaglikCalisani and IkinciKisi are separate nullable ints, and the class does not require
    /// one when the other is set.
    /// </summary>
    public int? IkiSaglikCalisani { get; set; }

    public int? IkinciKisi { get; set; }

    public int? UygSonraElHijyeni { get; set; }

    public DateTime? Tarih { get; set; }

    public string TakiliGeldi { get; set; }

    public int Id { get; set; }
    public int TransactionByUser { get; set; }
    public DateTime TransactionDate { get; set; }
}
