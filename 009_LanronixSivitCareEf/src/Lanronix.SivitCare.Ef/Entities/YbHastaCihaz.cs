/*
 * Links an OnkayitId and a YatakId to an optional CihazId, with nullable BaglanmaTarihi and
 * AyrilmaTarihi, so either date may be absent.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using System;

namespace Lanronix.SivitCare.Ef.Entities;

public class YbHastaCihaz : RaldezaEntity, IRaldezaIntId
{
    public int OnkayitId { get; set; }

    public int YatakId { get; set; }

    public DateTime? BaglanmaTarihi { get; set; }

    public DateTime? AyrilmaTarihi { get; set; }

    public int? CihazId { get; set; }

    /// <summary>
    /// AyiranKullanici is a non-nullable int, so it holds 0 until set, even while AyrilmaTarihi is
    /// null.
    /// </summary>
    public int AyiranKullanici { get; set; }

    public DateTime IslemTarihi { get; set; }

    public int IslemYapan { get; set; }

    public int? VentilasyonYontemi { get; set; }
    public int Id { get; set; }
    public YbHastaCihaz() { }
}
