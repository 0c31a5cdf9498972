/*
 * Entity keyed by int Id that records a Puan alongside eight nullable int item columns and is
 * stamped through three transaction interfaces.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using Lanronix.SivitCare.Ef.Entities.Enums;
using Lanronix.SivitCare.Ef.Entities.Interface;

namespace Lanronix.SivitCare.Ef.Entities;

public class FallRiskScale2 : RaldezaEntity, IRaldezaIntId, ITransactionEntity, IUserTransactionEntity, IDateTransactionEntity
{//Hasta Düşme Riski Değerlendirme Formu
    public int? OturumKodu { get; set; }
    public DateTime? KayitTarihi { get; set; }
    public int OnkayitId { get; set; }
    public int? ProtokolNo { get; set; }
    public string YatPol { get; set; }
    public DegerlendirmeTuru? DegerlendirmeTuru { get; set; }
    public string? HemsireNotu { get; set; }
    /// <summary>
    /// Puan is stored as given; nothing in this class sums the item columns below into it.
    /// </summary>
    public int? Puan { get; set; }
    public int? Yas { get; set; }
    public int? BilincDurumu { get; set; }
    public int? DusmeHikayesi { get; set; }
    public int? Hastaliklar { get; set; }
    public int? Hareket { get; set; }
    public int? Bosaltim { get; set; }
    public int? Gorme { get; set; }
    public int? Ilac { get; set; }
    public int? Ekipman { get; set; }
    public int Id { get; set; }
    /// <summary>
    /// TransactionDate and TransactionByUser are non-nullable, saving as DateTime.MinValue and 0
    /// when unset.
    /// </summary>
    public DateTime TransactionDate { get; set; }
    public int TransactionByUser { get; set; }
}
