/*
 * Holds one staff row with name, contact and identity strings and nullable int codes. Unvani and
 * Unvan are distinct columns, as are Bransi and Brans, and each pair differs in type. Writing one
 * member of a pair leaves the other unchanged.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public class Personel:RaldezaEntity,IRaldezaIntId
{
    public string PersonelAdi { get; set; }
    public string Soyadi { get; set; }
    public int? Durumu { get; set; }
    public int? Unvani { get; set; }
    public int? GorevYeri { get; set; }
    public int? Bransi { get; set; }
    public string Gsm { get; set; }
    public string SicilNo { get; set; }
    public string TcKimlikNo { get; set; }
    public int? Unvan { get; set; }
    public decimal? Brans { get; set; }
    public int? SabitKurumId { get; set; }
    public string IstenAyrildi { get; set; }
    public int  Id { get; set; }
}
