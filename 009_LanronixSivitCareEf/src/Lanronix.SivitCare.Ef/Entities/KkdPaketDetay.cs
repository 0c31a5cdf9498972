using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;

namespace Lanronix.SivitCare.Ef.Entities;

/// <summary>
/// Klinik Karar Destek Sistemi Paket Detayları
/// </summary>
[DataContract, Table("KKD_PAKET_DETAY")]
public class KkdPaketDetay : RaldezaEntity, IRaldezaIntId
{
    /// <summary>
    /// İlişkili Paket Kodu
    /// </summary>
    [Column("PAKET_KODU", Order = 0), Display(Name = "")]
    [DataMember(Name = "paket_kodu")]
    public int PaketKodu { get; set; }

    /// <summary>
    /// Mesaj Detayı
    /// </summary>
    [Column("MESAJ", Order = 0), Display(Name = "")]
    [DataMember(Name = "mesaj")]
    public string Mesaj { get; set; }

    /// <summary>
    /// Paket Tipi
    /// </summary>
    [Column("TUR", Order = 0), Display(Name = "")]
    [DataMember(Name = "tur")]
    public int Tur { get; set; }

    /// <summary>
    /// Paket İçindeki Sırası
    /// </summary>
    [Column("SIRALAMA", Order = 0), Display(Name = "")]
    [DataMember(Name = "siralama")]
    public int? Siralama { get; set; }

    /// <summary>
    /// Paket Yönlendirme Tipi
    /// </summary>
    [Column("YONLENDIRME_TURU", Order = 0), Display(Name = "")]
    [DataMember(Name = "yonlendirme_turu")]
    public int? YonlendirmeTuru { get; set; }

    /// <summary>
    /// Paket Koşul Adımları
    /// </summary>
    [Column("KOSUL_ADIM", Order = 0), Display(Name = "")]
    [DataMember(Name = "kosul_adim")]
    public string KosulAdim { get; set; }

    /// <summary>
    /// Paket Koşul Değerleri
    /// </summary>
    [Column("KOSUL_DEGER", Order = 0), Display(Name = "")]
    [DataMember(Name = "kosul_deger")]
    public string KosulDeger { get; set; }

    #region IRaldezaIntId
    /// <summary>
    /// Entity Id
    /// </summary>
    [Column("ID", Order = 0), Display(Name = "")]
    [DataMember(Name = "id")]
    public int Id { get; set; }
    #endregion
}
