/*
 * Stores one form record for a required OnkayitId. It holds an optional Puan beside a row of
 * nullable int item fields, plus the user and time that sit beside ITransactionEntity.
 */
using System;

using LanroNix.EntityFrameworkCore.Abstractions;

using Lanronix.SivitCare.Ef.Entities.Enums;
using Lanronix.SivitCare.Ef.Entities.Interface;

using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public partial class HarizmiOlcegiV2 : RaldezaEntity, IRaldezaIntId, ITransactionEntity
{
    public int? OturumKodu { get; set; }

    public DateTime? KayitTarihi { get; set; }

    public int OnkayitId { get; set; }

    public int? ProtokolNo { get; set; }

    public string YatPol { get; set; }

    public DegerlendirmeTuru? DegerlendirmeTuru { get; set; }

    public string HemsireNotu { get; set; }

    /// <summary>
    /// Puan is a stored value, and no code here computes it from the item fields below. Whoever
    /// changes an item must keep Puan in step.
    /// </summary>
    public int? Puan { get; set; }

    public int? Yas { get; set; }

    public int? DusmeHikayesi { get; set; }

    public int? Hastaliklar { get; set; }

    public int? Gorme { get; set; }

    public int? Ilac { get; set; }

    public int? Ekipman { get; set; }

    public int? Hareket { get; set; }

    public int? Sedasyon { get; set; }

    public int? MentalDurum { get; set; }

    public int? YasamBulgusu { get; set; }

    public int? Diger { get; set; }

    public int Id { get; set; }
    /// <summary>
    /// Like OnkayitId and Id, these two are non-nullable, so a record built without them carries 0
    /// and DateTime.MinValue.
    /// </summary>
    public int TransactionByUser { get; set; }
    public DateTime TransactionDate { get; set; }
}
