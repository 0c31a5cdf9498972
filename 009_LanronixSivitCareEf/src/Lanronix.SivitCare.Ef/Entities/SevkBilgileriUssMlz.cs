/*
 * Holds one SevkBilgileriUssMlz record: an int Id key through IRaldezaIntId, a SevkId link, the
 * material name, code and decimal quantity, and optional session, time and user fields.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using System;

namespace Lanronix.SivitCare.Ef.Entities;

public class SevkBilgileriUssMlz : RaldezaEntity, IRaldezaIntId
{
    public int Id { get; set; }

    public int SevkId { get; set; }

    public string MalzemeTanimi { get; set; }

    public decimal MalzemeMiktari { get; set; }

    public int? OturumKodu { get; set; }

    public DateTime? IslemTarihi { get; set; }

    public int? IslemYapan { get; set; }

    public int? MalzemeKodu { get; set; }
    public SevkBilgileriUssMlz() { }
}
