using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using System;

namespace Lanronix.SivitCare.Ef.Entities;

/// <summary>
/// Prtno and YProtokolNo are separate nullable columns, so a row may carry either, both or neither.
/// </summary>
public class VDiyetHastaRefList : RaldezaEntity, IRaldezaIntId
{
    /// <summary>
    /// Diet tablosundan Tur sütunu veya Yatan , Yoğun etc.
    /// 0	Sabah
    /// 0	Kuşluk
    /// 0	Öğle
    /// 1	İkindi
    /// 1	Akşam
    /// 1	Gece
    /// 2	Diyetisyen Önerisi
    /// 3	Tüketilen			Sütunu Alınmıyor
    /// 99	Diyetisyen Notu
    /// T	Hasta Takibi
    /// 15  Yoğun Bakım Beslenme Takibi
    /// </summary>
    public int? Tur { get; set; }

    public int? RefId { get; set; }

    /// <summary>
    /// HastaRefakat is a nullable bool: null, true and false are three distinct states when
    /// filtering.
    /// </summary>
    public bool? HastaRefakat { get; set; }

    /// <summary>
    /// Polikinin protokol numarası
    /// </summary>
    public int? Prtno { get; set; }

    /// <summary>
    /// Yatış protokol numarası
    /// </summary>
    public int? YProtokolNo { get; set; }

    /// <summary>
    /// Hasta Oda Numarası RFRLST sabit kadesindeki değerler
    /// </summary>
    public string Odano { get; set; }

    /// <summary>
    /// YatakNo is text like Odano, so numeric bed ordering needs a conversion.
    /// </summary>
    public string YatakNo { get; set; }

    /// <summary>
    /// Hasta Adı Ve Soyadı
    /// </summary>
    public string HastaAdiSoyadi { get; set; }

    /// <summary>
    /// Babasının Adı
    /// </summary>
    public string BabaAdi { get; set; }

    /// <summary>
    /// Hasta doğum tarihi tarih kısmı
    /// </summary>
    public DateTime? DogumTarihi { get; set; }

    /// <summary>
    /// Kayıt tarihi, formatlamayı .Net tarafında yapıyorum.
    /// </summary>
    public DateTime? KayitTarihi { get; set; }

    /// <summary>
    /// Çıkış tarihi, formatlamayı .Net tarafında yapıyorum.
    /// </summary>
    public DateTime? CikisTarihi { get; set; }

    /// <summary>
    /// Hastanın bulunduğu servis.
    /// </summary>
    public int? YattigiServis { get; set; }

    /// <summary>
    /// Poliklinik ise poliklinik servis alt kodu, Servis ise Odasının servis alt kodu
    /// </summary>
    public int? PolSerAlt { get; set; }

    /// <summary>
    /// Hastanın bulunduğu bina
    /// </summary>
    public string Bina { get; set; }

    /// <summary>
    /// This column exists here, but the class does not implement ISabitKurumId, so code written
    /// against that interface cannot reach it.
    /// </summary>
    public int? SabitKurumId { get; set; }
    public int Id { get; set; }
    public VDiyetHastaRefList() { }
}
