/*
 * Stores one StrongKids form under an int Id, tied to OnkayitId and ProtokolNo. It holds nullable
 * int answers, a total score and free-text notes from three roles. It implements the three
 * transaction interfaces alongside TransactionByUser and TransactionDate.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using Lanronix.SivitCare.Ef.Entities.Interface;
using System;

namespace Lanronix.SivitCare.Ef.Entities;

public class StrongKids : RaldezaEntity, IRaldezaIntId, ITransactionEntity, IUserTransactionEntity, IDateTransactionEntity
{
    public int OnkayitId { get; set; }

    public int ProtokolNo { get; set; }

    public string YatPol { get; set; }

    public int? SuankiDurum { get; set; }

    public int? DurumStabilMi { get; set; }

    public int? DahadaKotulesirMi { get; set; }

    public int? BesKotulesmeHizlanacakMi { get; set; }

    /// <summary>
    /// ToplamSkor is stored as its own value; this class does not derive it from the answer fields
    /// above.
    /// </summary>
    public int? ToplamSkor { get; set; }

    /// <summary>
    /// İşlem Yapan Kullanıcıya Ait Oturum Kodu.
    /// </summary>
    public int? OturumKodu { get; set; }

    public string DiyetisyenNotu { get; set; }

    public string DoktorNotu { get; set; }

    public string HemsireNotu { get; set; }
    public int Id { get; set; }

    /// <summary>
    /// Both transaction fields are non-nullable, so an unset row holds 0 and DateTime.MinValue
    /// rather than null.
    /// </summary>
    public int TransactionByUser { get; set; }

    public DateTime TransactionDate { get; set; }
    public StrongKids() { }
}
