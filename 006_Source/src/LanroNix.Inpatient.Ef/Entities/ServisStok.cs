/*
 * Entity row deriving from RaldezaEntity that holds one Servis string plus nullable int, decimal
 * and DateTime columns, including four Krmd columns. Only Id is non-nullable, so every other value
 * may be absent and readers must handle null.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using System;
using System.ComponentModel.DataAnnotations;

namespace LanroNix.Inpatient.Ef.Entities;

public class ServisStok : RaldezaEntity, IRaldezaIntId
{
    public string AltStokAdi { get; set; }
    public int? AyniyatEczane { get; set; }
    /// <summary>
    /// BinaNo is int? here but a string in VUrunListesi, so the two cannot be compared without a
    /// conversion.
    /// </summary>
    public int? BinaNo { get; set; }
    public decimal? Cozumid { get; set; }
    public int? EskiId { get; set; }
    public int? Goster { get; set; }
    public int? KatId { get; set; }
    public DateTime? Krmdinsdate { get; set; }
    public int? Krmdinsoturumid { get; set; }
    public DateTime? Krmdlastupdate { get; set; }
    public int? Krmdlastupoturumid { get; set; }
    public int? MkysBirimId { get; set; }
    public string NakilleriOnaysizAktar { get; set; }
    public string OzelServis { get; set; }
    public int? SabitKurumId { get; set; }
    public string Servis { get; set; }
    public int Id { get; set; }
    public int? SorumluDoktor { get; set; }
    public int? SorumluHemsire { get; set; }
    public int? StokAdi { get; set; }
    public int? StokTuru { get; set; }
    public int? TuketimTuru { get; set; }
}
