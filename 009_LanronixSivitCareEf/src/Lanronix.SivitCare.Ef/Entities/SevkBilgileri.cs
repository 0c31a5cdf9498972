/*
 * Holds one record as a flat row that carries YatPol, ProtokolNo and OnkayitId, as Score and
 * OlumBilgi do. These are followed by dates, int codes, string flags, free text, and M-prefixed
 * and Tkhk-prefixed columns. It has no methods, so every value is stored exactly as callers set
 * it.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public class SevkBilgileri : RaldezaEntity,IRaldezaIntId
{
    public string YatPol { get; set; }
    public int? ProtokolNo { get; set; }
    public int? OnkayitId { get; set; }
    public int? Nakleden { get; set; }
    public int? SevkYeri { get; set; }
    public int? SevkEdilenBrans { get; set; }
    public int? SevkTuru { get; set; }
    public int? SevkSekli { get; set; }
    public string RefakatNotu { get; set; }
    public DateTime? SevkTarihi { get; set; }
    public string Aciklama { get; set; }
    public int? DisSevkNedeni { get; set; }
    public string Havayolu { get; set; }
    public string Doktorlu { get; set; }
    public string DigerSevkNedeni { get; set; }
    /// <summary>
    /// EsevkNo is a float and keeps about seven significant digits, so not every whole number above
    /// 16,777,216 is stored exactly.
    /// </summary>
    public float? EsevkNo { get; set; }
    public string SevkTakipNo { get; set; }
    public int? MSevkAraci { get; set; }
    public int? MSevkNedeni { get; set; }
    public int? MutatRaporId { get; set; }
    public int? MTedaviTipi { get; set; }
    public string MSevkAraciNedeni { get; set; }
    /// <summary>
    /// Nakleden, Nakleden1 and Nakleden2 are three independent columns; nothing here orders them or
    /// fills one from another.
    /// </summary>
    public int? Nakleden1 { get; set; }
    public int? Nakleden2 { get; set; }
    public string MSonucKodu { get; set; }
    public string MSonucAciklama { get; set; }
    public int? SevkSuresi { get; set; }
    public int? BulunmayanBrans { get; set; }
    public int? BulunmayanCihaz { get; set; }
    public int? AmbulansTipi { get; set; }
    public int? KurumSevkNedeni { get; set; }
    public int? Kilitli { get; set; }
    public string RefakatciAdi { get; set; }
    public int? IslemYapan { get; set; }
    public int? TkhkSevkNedeni1 { get; set; }
    public int  Id { get; set; }
}
