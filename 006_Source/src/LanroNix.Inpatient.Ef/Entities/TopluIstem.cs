/*
 * Entity row carrying a nullable PharmacyRequestStatus, PharmacyRequestType and
 * TopluIstemGrupTuru, several int? reference numbers, nullable dates, and string flags such as
 * Acil, Kilitli and Yazdirildi. Only Id is non-nullable.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using System;
using System.ComponentModel.DataAnnotations;
using LanroNix.Inpatient.Ef.Entities.Enums;

namespace LanroNix.Inpatient.Ef.Entities;

public class TopluIstem : RaldezaEntity, IRaldezaIntId
{
    public string Acil { get; set; }
    /// <summary>
    /// Durum is nullable, so a row can have no status at all, and code switching on it must handle
    /// null as well as each PharmacyRequestStatus value.
    /// </summary>
    public PharmacyRequestStatus? Durum { get; set; }
    public int? EczaneAyniyat { get; set; }
    public int? EskiId { get; set; }
    public TopluIstemGrupTuru? IlacGrubu { get; set; }
    public DateTime? IstemTarihi { get; set; }
    public PharmacyRequestType? IstemTuru { get; set; }
    public int? IstemYapan { get; set; }
    public int? IsteyenDoktor { get; set; }
    public DateTime? KarsilamaTarihi { get; set; }
    public int? Karsilayan { get; set; }
    public int? Kilitleyen { get; set; }
    public string Kilitli { get; set; }
    /// <summary>
    /// OnkayitId is int? here but int in Tabela and decimal? in YatisPoliklinik.
    /// </summary>
    public int? OnkayitId { get; set; }
    public int? OturumKodu { get; set; }
    public int? ProtokolNo { get; set; }
    public int? Servis { get; set; }
    public int? ServisUrunGeldiOnayi { get; set; }
    public int Id { get; set; }
    public int? StokKodu { get; set; }
    public string StokRezerveOlmasin { get; set; }
    public int? UrunCikisGenelNo { get; set; }
    public string YatPol { get; set; }
    public string Yazdirildi { get; set; }
    public int? YazdirmaPartiNo { get; set; }
}
