/*
 * Stores contact details tied to a required KimlikNo and an optional OnkayitId, with the
 * transaction user and time beside ITransactionEntity.
 */
using System;

using LanroNix.EntityFrameworkCore.Abstractions;

using Lanronix.SivitCare.Ef.Entities.Interface;

using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public partial class HastaYakiniBilgilendirme : RaldezaEntity, IRaldezaIntId, ITransactionEntity
{
    public int? OturumKodu { get; set; }

    public int KimlikNo { get; set; }

    public int? OnkayitId { get; set; }

    public int? OnamDurumu { get; set; }

    /// <summary>
    /// The phone and identity numbers are strings. Leading zeros and formatting are kept exactly as
    /// entered, and no numeric range applies.
    /// </summary>
    public string YakiniGsm { get; set; }

    public string YakiniTc { get; set; }

    public string MesajBilgisi { get; set; }

    public string YakinPasaportNo { get; set; }

    public int? GenelDurumu { get; set; }

    public int? DiyalizeBaglanmaDurumu { get; set; }

    public int Id { get; set; }
    public int TransactionByUser { get; set; }
    public DateTime TransactionDate { get; set; }
}
