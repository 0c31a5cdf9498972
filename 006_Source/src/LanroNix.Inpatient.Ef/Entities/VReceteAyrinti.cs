/*
 * Entity row of 47 properties that pairs some codes with display strings, such as OrderTuru with
 * OrderTurAd and KullaniciId with KullaniciAd. It also holds OrderStatus, OrderType,
 * PharmacyRequestStatus and OrderUpdateStatus values. Only Id and ReceteId are non-nullable, so
 * ReceteId is 0 when unset.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using System;
using System.ComponentModel.DataAnnotations;
using LanroNix.Inpatient.Ef.Entities.Enums;

namespace LanroNix.Inpatient.Ef.Entities;

public class VReceteAyrinti : RaldezaEntity, IRaldezaIntId
{
    public int Id { get; set; }
    public int? AntibiyotikTedaviTuru { get; set; }
    public DateTime? BitecegiSure { get; set; }
    public string CvOrder { get; set; }
    public float? DakikadaGidecekMiktar { get; set; }
    public string DepoAd { get; set; }
    /// <summary>
    /// Doz is a string while Doz1 and Doz2 are int?, so the dose values here do not share one type.
    /// </summary>
    public string Doz { get; set; }
    public int? Doz1 { get; set; }
    public int? Doz2 { get; set; }
    public OrderStatus? Durumu { get; set; }
    public string GidecekDoz { get; set; }
    public string GirilenAmbalajMiktari { get; set; }
    public int? Girilenambalajsaati { get; set; }
    public float? GorunenMiktar { get; set; }
    public int? IlacKodu { get; set; }
    public string IlacMalzemeAd { get; set; }
    public int? ImhaSuresi { get; set; }
    public int? IstemNo { get; set; }
    /// <summary>
    /// IstemYapildi reuses PharmacyRequestStatus, the same enum as TopluIstem.Durum and
    /// TopluIstemAyrinti.Durumu.
    /// </summary>
    public PharmacyRequestStatus? IstemYapildi { get; set; }
    public DateTime? KayitTarihi { get; set; }
    public int? KullaniciId { get; set; }
    public string KullaniciAd { get; set; }
    public string KullanimSekliAd { get; set; }
    /// <summary>
    /// LuzumuHalinde, OnayliBitis, StoktanUygulanacak and the NotVar fields are strings, not bool,
    /// so checks on them compare text.
    /// </summary>
    public string LuzumuHalinde { get; set; }
    public string OnayliBitis { get; set; }
    public int? OnkayitId { get; set; }
    public OrderType? OrderTuru { get; set; }
    public string OrderTurAd { get; set; }
    public int? ReceteNo { get; set; }
    public int? ReceteRenk { get; set; }
    public string ReceteAyrintiIptalNotu { get; set; }
    public string ReceteAyrintiIptalNotVar { get; set; }
    public string ReceteAyrintiNotu { get; set; }
    public string ReceteAyrintiNotVar { get; set; }
    public DateTime? ReceteKayitTarihi { get; set; }
    public string ReceteNotu { get; set; }
    public string ReceteOrderAd { get; set; }
    public int ReceteId { get; set; }
    public int? SabitKurumId { get; set; }
    /// <summary>
    /// SonradanEklenen is typed OrderUpdateStatus? here, while the Tabela entities hold it as int?.
    /// </summary>
    public OrderUpdateStatus? SonradanEklenen { get; set; }
    public string StoktanUygulanacak { get; set; }
    public string TpnAmbalajBirimi { get; set; }
    public float? TpnAmbalajMiktari { get; set; }
    public int? UstReceteAyrintiNo { get; set; }
    public string UygulamaKodu { get; set; }
    public string UygulamaTanimi { get; set; }
    public int? Uygulanan { get; set; }
}
