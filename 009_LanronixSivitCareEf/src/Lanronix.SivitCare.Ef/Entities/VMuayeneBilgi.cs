using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using Lanronix.SivitCare.Ef.Entities.Enums;
using System;

namespace Lanronix.SivitCare.Ef.Entities;

/// <summary>
/// PolSer and PolSerAlt are non-nullable here, unlike TaniOnTani.PolSer, so a missing value appears
/// as 0. ProtokolNo is stored independently of Polprotokolno and Yatprotokolno and is not derived
/// from them. DosyaTuru is cast from the stored number, so a value with no PreRegisterFileType
/// member keeps its raw number; Enum.IsDefined can detect that case.
/// </summary>
public class VMuayeneBilgi : RaldezaEntity, IRaldezaIntId
{
    /// <summary>
    /// Protokoldeki Doktora Ait Dil Bilgisi tanı için kullanım alanı var.
    /// </summary>
    public int? Durum { get; set; }

    /// <summary>
    /// Hastaya ait Kimlik Numarası
    /// </summary>
    public int KimlikNo { get; set; }

    /// <summary>
    /// Yatış Tipi Yatış / Obaservasyon
    /// </summary>
    public string Yatis { get; set; }

    /// <summary>
    /// Polikinlik ve Servis Bazlı Bilgi
    /// </summary>
    public string YatPol { get; set; }

    /// <summary>
    /// Konsültasyon Tipi Ana Veya Konsültasyon
    /// </summary>
    public string Konsultasyon { get; set; }

    /// <summary>
    /// Poliklinik ve Servis Ana Kodu
    /// </summary>
    public int PolSer { get; set; }

    /// <summary>
    /// Poliklinik Servis Alt Kodu
    /// </summary>
    public int PolSerAlt { get; set; }

    public int? Doktor { get; set; }

    /// <summary>
    /// Poliklinik Protokol Nosu
    /// </summary>
    public int? Polprotokolno { get; set; }

    /// <summary>
    /// Yatış Protokol Nosu
    /// </summary>
    public int? Yatprotokolno { get; set; }

    /// <summary>
    /// Polikinlik ve Yatış Protokol Nosu
    /// </summary>
    public int? ProtokolNo { get; set; }

    /// <summary>
    /// Dosyakilitli and Dosyaadli are nullable flags, so handle null explicitly: in C#, null ==
    /// true and null == false are both false.
    /// </summary>
    public bool? Dosyakilitli { get; set; }

    public bool? Dosyaadli { get; set; }

    public int? OnkProtokol { get; set; }

    public int? DefterNo { get; set; }

    public DateTime? RandevuSaati { get; set; }

    /// <summary>
    /// KayitTarihi is the only non-nullable date in this class, so an unset value reads as
    /// DateTime.MinValue.
    /// </summary>
    public DateTime KayitTarihi { get; set; }

    public DateTime? CikisTarihi { get; set; }

    public DateTime? ServisCikisTarihi { get; set; }

    public DateTime? Dosyakabultarihi { get; set; }

    public int? CikisDurumu { get; set; }

    public string Dosyayiacan { get; set; }

    public string Dosyayikabuleden { get; set; }

    public int? Geldi { get; set; }

    public int? Kontrol { get; set; }

    public string GrupAdi { get; set; }

    public string KurumAdi { get; set; }

    public string TamamlayiciKurumAdi { get; set; }

    public string EfaturaGrubu { get; set; }

    public string Kurumil { get; set; }

    public string Kurumilce { get; set; }

    public string Servisadi { get; set; }

    public string Servisaltadi { get; set; }

    public string Doktorunvani { get; set; }

    public string Doktoradi { get; set; }

    public string Odano { get; set; }

    public string YatakNo { get; set; }

    public decimal? BaglantiliModul { get; set; }

    /// <summary>
    /// Tablodan Gelen Değer Enum ile Okunur.
    /// </summary>
    public PreRegisterFileType? DosyaTuru { get; set; }

    public int? OtoKayit { get; set; }

    public int? NeIcin { get; set; }

    public string TahutnameSenet { get; set; }

    public int? SabitKurumId { get; set; }
    public int Id { get; set; }
    public VMuayeneBilgi() { }
}
