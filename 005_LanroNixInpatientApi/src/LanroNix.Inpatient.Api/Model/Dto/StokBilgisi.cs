/*
 * One stock record of an item, with expiry, its stock amount and optional QR fields.
 */
using System;
using LanroNix.Model.Dto.Abstractions;

namespace LanroNix.Inpatient.Api.Model.Dto;

public class StokBilgisi : RaldezaDto
{
    public int Id { get; set; }
    public int? StokTakipSirano { get; set; }
    public DateTime? SonKullanmaTarihi { get; set; }
    public decimal? UrunCikisNo { get; set; }
    public int? IlacKodu { get; set; }
    /// <summary>
    /// Not nullable, unlike most fields here, so an unset value reads as 0.
    /// </summary>
    public float Stok { get; set; }
    public int? OrderUygulamaNo { get; set; }
    public string QrBarkod { get; set; }
    public string QrSeriNo { get; set; }
    public DateTime? QrMiat { get; set; }
    public string QrPartiNo { get; set; }
}
