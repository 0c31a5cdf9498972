/*
 * Entity holding nullable free-text and nullable int columns under an int Id key, and implementing
 * IUserTransactionEntity through TransactionByUser. Every column except Id and TransactionByUser
 * accepts null.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using Lanronix.SivitCare.Ef.Entities.Interface;

namespace Lanronix.SivitCare.Ef.Entities;

public class DigerBilgiler : RaldezaEntity, IRaldezaIntId, IUserTransactionEntity
{
    public string? YatPol { get; set; }
    public int? ProtokolNo { get; set; }
    public int? KimlikNo { get; set; }
    public string? Sikayeti { get; set; }
    public string? Hikayesi { get; set; }
    public string? KlinikBulgular { get; set; }
    public int? MuayeneId { get; set; }
    public string? Tedavi { get; set; }
    public int? Doktor { get; set; }
    public int? Onayli { get; set; }
    public int? EpikrizTuru { get; set; }
    public int? CikisDurumu { get; set; }
    public int? Onaylayan { get; set; }
    /// <summary>
    /// IslemTarihi is a separate nullable DateTime; nothing in this class ties it to
    /// TransactionByUser.
    /// </summary>
    public DateTime? IslemTarihi { get; set; }
    public string? AmeliyatNotu { get; set; }
    public string? YogunBakimNotu { get; set; }
    public string? Oneri { get; set; }
    public string? TedaviYanEtkileri { get; set; }
    public string? LaboratuvarNotu { get; set; }
    public string? YasamKalitesi { get; set; }
    public string? FizikiMuayene { get; set; }
    public int Id { get; set; }
    /// <summary>
    /// TransactionByUser is a non-nullable int, so a row saved without setting it stores 0 rather
    /// than null.
    /// </summary>
    public int TransactionByUser { get; set; }
}
