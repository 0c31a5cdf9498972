/*
 * Entity for one patient registration movement, stored in HASTA_KAYIT_ISLEM_RECORD by
 * HastaKayitIslemRecordMap. Apart from the stay link, protocol number and Id, every field is
 * optional: the movement codes and dates are nullable and the names are free text.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

/// <summary>Hasta kayıt hareketi (USS yoğun bakım veri seti kaynağı).</summary>
public class HastaKayitIslemRecord : RaldezaEntity, IRaldezaIntId
{
    /// <summary>
    /// Stored in ONKAYIT_SIRANO rather than the ONKAYIT_ID column used by most entities here.
    /// </summary>
    public int OnKayitId { get; set; }
    public int? HareketTuru { get; set; }
    public int? BirimKodu { get; set; }
    public int? HastaGelisTuru { get; set; }
    public DateTime? Tarih { get; set; }
    /// <summary>
    /// The only required value besides the stay link and Id.
    /// </summary>
    public int ProtokolNo { get; set; }
    public string Barkod { get; set; }
    public string GonderenBirimAdi { get; set; }
    public string HizmetBirimAdi { get; set; }
    public string TarafindanHizmetAlanAd { get; set; }
    public string YatanBirimAdi { get; set; }
    public string YatisAboRtmAdi { get; set; }
    public string HastaNedeniAdi { get; set; }
    public string TaniAdi { get; set; }
    public string IlkSonuc { get; set; }
    public DateTime? HizmetBaslamaTarihi { get; set; }
    public DateTime? HizmetBitisTarihi { get; set; }
    public int Id { get; set; }
}
