/*
 * Holds one record tied to several required int keys, with the remaining details optional.
 */
using System;

using LanroNix.EntityFrameworkCore.Abstractions;

using Lanronix.SivitCare.Ef.Entities.Interface;

using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public partial class HastaDusen : RaldezaEntity, IRaldezaIntId, ITransactionEntity
{
    /// <summary>
    /// KimlikNo, OnkayitId, ProtokolNo and OturumKodu are non-nullable ints. A record built without
    /// them saves 0 rather than null, which cannot be told apart from a real 0.
    /// </summary>
    public int KimlikNo { get; set; }

    public int OnkayitId { get; set; }

    public string YatPol { get; set; }

    public int ProtokolNo { get; set; }

    public int OturumKodu { get; set; }

    public DateTime? DusmeTarihi { get; set; }

    public int? DustuguYer { get; set; }

    public int? DusmeRiskiSkoru { get; set; }

    public int? BildirimYapan { get; set; }

    public int? BildirimYapanMeslek { get; set; }

    public string AlinanOnlemler { get; set; }

    /// <summary>
    /// Both are plain strings with no length or format rule in this class.
    /// </summary>
    public string DoGenelDurum { get; set; }

    public string DsGenelDurum { get; set; }

    public int? Aktif { get; set; }

    public string Aciklama { get; set; }

    public int Id { get; set; }
    public int TransactionByUser { get; set; }
    public DateTime TransactionDate { get; set; }
}
