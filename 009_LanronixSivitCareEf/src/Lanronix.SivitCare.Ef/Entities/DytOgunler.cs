/*
 * Entity keyed by int Id mixing string columns, a float? OgunFiyati, nullable ints and two
 * nullable DateTime columns, OgunBaslangic and OgunBitis.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public class DytOgunler : RaldezaEntity, IRaldezaIntId
{
    public string OgunAdi { get; set; }
    public string IasePerSay { get; set; }
    public string IaseVardSay { get; set; }
    public string IaseNobSay { get; set; }
    public string IaseSirketperSay { get; set; }
    public string IaseStajyerSay { get; set; }
    public string BirdenFazlaTanimlanabilir { get; set; }
    /// <summary>
    /// OgunFiyati is a single-precision float, so stored amounts keep only about seven significant
    /// digits.
    /// </summary>
    public float? OgunFiyati { get; set; }
    public string FaturaAdi { get; set; }
    public int? Siralama { get; set; }
    public int? OgunTuru { get; set; }
    public int? PdksKodu { get; set; }
    public DateTime? OgunBaslangic { get; set; }
    public int? Kilitli { get; set; }
    public int? KilitleyenKullanici { get; set; }
    public DateTime? OgunBitis { get; set; }
    /// <summary>
    /// Silindi and SilinmeTarihi are ordinary columns; nothing in this class hides rows where they
    /// are set.
    /// </summary>
    public int? Silindi { get; set; }
    public DateTime? SilinmeTarihi { get; set; }
    public int? OturumKodu { get; set; }
    public int Id { get; set; }
}
