/*
 * Records one measurement row keyed to OnkayitId and KimlikNo, with Skor, CiltButunlugu and
 * Lokalizasyon typed as enums and Kilo and Boy stored as floats. It also implements the
 * transaction interfaces, so TransactionByUser and TransactionDate are non-nullable and read 0 and
 * DateTime.MinValue until set.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using Lanronix.SivitCare.Ef.Entities.Enums;
using Lanronix.SivitCare.Ef.Entities.Interface;

namespace Lanronix.SivitCare.Ef.Entities;

public class OdemTakip:RaldezaEntity,IRaldezaIntId,ITransactionEntity,IUserTransactionEntity,IDateTransactionEntity
{
    public int OnkayitId { get; set; }
    public int KimlikNo { get; set; }
    public EdemaScale? Skor { get; set; }
    public SkinIntegrity? CiltButunlugu { get; set; }
    public string? CiltRengi { get; set; }
    public EdemaLocalization? Lokalizasyon { get; set; }
    public int? OturumKodu { get; set; }
    public float? Kilo { get; set; }
    public float? Boy { get; set; }
    public int Id { get; set; }
    public int TransactionByUser { get; set; }
    public DateTime TransactionDate { get; set; }
}
