/*
 * Holds one registration row with patient and doctor keys, room and institution codes, dates,
 * enum-typed discharge and file status, and two protocol numbers. YuklenenProtokol chooses between
 * the two protocol numbers from YatPol each time it is read.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Ef.Entities;

public class Onkayit:RaldezaEntity,IRaldezaIntId
{
    public int KimlikNo { get; set; }
    public int PolSer { get;  set; } 
    public int PolSerAlt { get; set; }
    public int? Doktor { get; set; }
    public string YatPol { get; set; } 
    public DateTime? CikisTarihi { get; set; }
    public DischargeStatus? CikisDurumu { get;  set; }
    public int? CikisDurumuHazirlik { get; set; }
    public int? ProtokolNo { get; set; }
    public int? YprotokolNo { get; set; } 
    public int? YattigiOda { get; set; }
    public int? SabitKurumId { get; set; } 
    public int? OdaNo { get; set; }
    public DateTime KayitTarihi { get; set; }
    public DateTime?  DosyaAcmaTarihi { get;  set; }
    public PreRegisterFileType? DosyaTuru { get; set; }
    public PreRegisterFileStatus? Durum { get; set; }
    public string? Yatis { get; set; }
    public int? TahminiYatacagiGun { get; set; }
    public int? Geldi { get; set; }
    public int? HemsireId { get; set; }
    public int? GrupTipi { get; set; }
    public int? KurumKodu { get; set; }
    public int? DosyaKilitli { get; set; }
    public int? DefterNo { get; set; }
    /// <summary>
    /// Compares YatPol with "Y" ordinally and case-sensitively. With YatPol "Y", YprotokolNo 12 and
    /// ProtokolNo 5, it returns 12; with "y", any other text or null, it returns 5. It has no
    /// setter or backing field, so it is recomputed on each read.
    /// </summary>
    public int? YuklenenProtokol => YatPol == "Y" ? YprotokolNo : ProtokolNo;
    public int? SorumluDoktor { get; set; } 
    public int Id { get; set; }
    public string? HastaAdi { get; set; }
    public string? HastaSoyadi { get; set; }
    public string? UssTakipNo { get; set; }
    public int? OnkayitTuru { get; set; }
    public int? Yas { get; set; }
}
