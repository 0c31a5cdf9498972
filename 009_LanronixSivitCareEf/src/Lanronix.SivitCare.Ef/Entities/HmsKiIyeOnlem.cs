/*
 * Stores one dated checklist entry for a required OnkayitId, with each check an optional int, plus
 * the transaction user and time.
 */
using System;

using LanroNix.EntityFrameworkCore.Abstractions;

using Lanronix.SivitCare.Ef.Entities.Interface;

using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public partial class HmsKiIyeOnlem : RaldezaEntity, IRaldezaIntId,ITransactionEntity
{
    public int OnkayitId { get; set; }

    /// <summary>
    /// Tarih is nullable here, unlike in HmsSantralKateterOnlem and HmsVipOnlem, where the same
    /// field is required.
    /// </summary>
    public DateTime? Tarih { get; set; }

    public int? GunlukDegerlendirme { get; set; }

    public int? ButunlukKontrol { get; set; }

    public int? TorbaMesaneSevAltinda { get; set; }

    public int? ZeminleTemasEtmemesi { get; set; }

    public int? Goster { get; set; }

    public int Id { get; set; }
    public int TransactionByUser { get; set; }
    public DateTime TransactionDate { get; set; }
}
