/*
 * Stores one dated checklist for a required OnkayitId. Every check is a nullable int, so an
 * unanswered item stays null instead of 0.
 */
using System;

using LanroNix.EntityFrameworkCore.Abstractions;

using Lanronix.SivitCare.Ef.Entities.Interface;

using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public partial class HmsSkiKdeOnlem : RaldezaEntity, IRaldezaIntId, ITransactionEntity
{
    public int OnkayitId { get; set; }

    public DateTime? Tarih { get; set; }

    /// <summary>
    /// Goster is another nullable int with no default in the class, so rows saved without it hold
    /// null.
    /// </summary>
    public int? Goster { get; set; }

    public int? GunlukDegerlendirme { get; set; }

    public int? KataterErisimOncesiHij { get; set; }

    public int? KataterErisimSonrasiHij { get; set; }

    public int? KataterBagDezenfKurudu { get; set; }

    public int? KataterBagDezenfekte { get; set; }

    public int? PansDegisimUygSklkla { get; set; }

    public int? PansDegisimAseptik { get; set; }

    public int? PansDegisimAseptikAlkl { get; set; }

    public int? AseptikSolusyonKurudu { get; set; }

    public int? SetlerStandSuredeDegis { get; set; }

    public int Id { get; set; }
    /// <summary>
    /// These are the only non-nullable fields besides OnkayitId and Id.
    /// </summary>
    public int TransactionByUser { get; set; }
    public DateTime TransactionDate { get; set; }
}
