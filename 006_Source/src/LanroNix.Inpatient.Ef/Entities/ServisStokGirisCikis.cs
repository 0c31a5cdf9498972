/*
 * Entity row deriving from RaldezaEntity that carries one nullable StokHareketTurleri value, a
 * float? Miktar, several int? reference numbers, Qr-prefixed fields and nullable dates. Only Id is
 * non-nullable.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Model.Interfaces;
using System;
using System.ComponentModel.DataAnnotations;

namespace LanroNix.Inpatient.Ef.Entities;

public class ServisStokGirisCikis : RaldezaEntity, IRaldezaIntId
{
    public int Id { get; set; }
    public int? Aktif { get; set; }
    public string DevirGirisCikis { get; set; }
    public int? FisNo { get; set; }
    public int? GirisDetayNo { get; set; }
    public StokHareketTurleri? HareketTuru { get; set; }
    public DateTime? IslemTarihi { get; set; }
    public int? IslemYapan { get; set; }
    public int? LdId { get; set; }
    public int? LdaId { get; set; }
    /// <summary>
    /// Miktar is float?, so totals built by repeated addition are inexact: adding 0.1f ten times
    /// yields about 1.0000001, not exactly 1.
    /// </summary>
    public float? Miktar { get; set; }
    public int? NakilAyrintiNo { get; set; }
    public int? OrderAyrintiNo { get; set; }
    public int? OrderAyrintiNoSabit { get; set; }
    public int? OrderUygulamaNo { get; set; }
    public int? OturumKodu { get; set; }
    public string QrBarkod { get; set; }
    public DateTime? QrMiat { get; set; }
    public string QrPartiNo { get; set; }
    public string QrSeriNo { get; set; }
    public DateTime? SonKullanmaTarihi { get; set; }
    public int? StYed { get; set; }
    public int? StokAltKodu { get; set; }
    public int? StokTakipId { get; set; }
    /// <summary>
    /// UrunCikisNo and YuklenenId are decimal? while the other reference numbers are int?, so
    /// comparing them promotes the int side to decimal.
    /// </summary>
    public decimal? UrunCikisNo { get; set; }
    public decimal? YuklenenId { get; set; }
}
