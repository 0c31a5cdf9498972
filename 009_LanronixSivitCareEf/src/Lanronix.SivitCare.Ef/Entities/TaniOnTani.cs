using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using Lanronix.SivitCare.Ef.Entities.Enums;
using System;

namespace Lanronix.SivitCare.Ef.Entities;

/// <summary>
/// TaniOntani is a plain int, unlike the enum-typed Turu, so values other than 1 and 2 are not
/// rejected here.
/// </summary>
public class TaniOnTani : RaldezaEntity, IRaldezaIntId
{
    /// <summary>
    /// Polikinlik-Servis,Yatış Tipi 
    /// </summary>
    public string YatPol { get; set; }

    /// <summary>
    /// Polikinlik ve Yatıı protokol numaraları.
    /// </summary>
    public int ProtokolNo { get; set; }

    /// <summary>
    /// Hastaya ait kimlik numarası
    /// </summary>
    public int KimlikNo { get; set; }

    /// <summary>
    /// Taslak mı Kesin Mi ? 1- Taslak , 2- Kesin
    /// </summary>
    public DiagnosisPreDefinitive Turu { get; set; }

    /// <summary>
    /// 1- Son Tanı, 2- Öntanı
    /// </summary>
    public int TaniOntani { get; set; }

    /// <summary>
    /// Tanı giriş ekranının hangi kısmından grid'e Tanı giriliyorsa o kısma veri ekler buna göre veri çekin.
    /// 1 - MEDULA
    /// 2 - TEMEL
    /// BU DEĞER SADECE TANI ONTANI KAYIDINDA UPDATE SEKLİNDE TUTULUR. INSERT YAPILMAZ!!
    /// </summary>
    public int KayitId { get; set; }

    public int? PolSer { get; set; }

    public short? CiktiAlindi { get; set; }

    /// <summary>
    /// Kod 2 - ENTEGRASYON
    /// </summary>
    public DiagnosisType? TaniTuru { get; set; }

    /// <summary>
    /// ERS_OLUMZ tablosundan bilgi alınır bu field bu tabloyu işaret eder.
    /// </summary>
    public int? OlumTaniTuru { get; set; }

    public int? Yil { get; set; }

    public DateTime? KayitTarihi { get; set; }

    /// <summary>
    /// OturumKodu and DoktorKodu are decimal? here, while KullaniciKodu is int? and OturumKodu is
    /// int on other entities. Convert explicitly when matching across them.
    /// </summary>
    public decimal? OturumKodu { get; set; }

    public int? KullaniciKodu { get; set; }

    public decimal? DoktorKodu { get; set; }

    /// <summary>
    /// Null means no main or additional choice was recorded, which is distinct from the enum's
    /// default value.
    /// </summary>
    public DiagnosisMainAdditional? AnaEkTani { get; set; }

    public int? OlumdenOnceBaslama { get; set; }

    public int? OlumdenOnceBaslamaGunayyil { get; set; }

    public decimal? Muayenehizmetid { get; set; }

    public int? MeslekiMazuriyet { get; set; }

    /// <summary>
    /// 1 - İş Kazası
    /// 2 - Meslek Hastalığı
    /// </summary>
    public int? MeslekiTani { get; set; }

    public string KonsulteTanisi { get; set; }
    public int Id { get; set; }
    public TaniOnTani() { }
}
