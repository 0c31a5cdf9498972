/*
 * Entity row deriving from RaldezaEntity whose columns are all nullable except Id. Servis,
 * OnkayitId and StokKodu are int? here, and GirisCikis is kept as a free string, not an enum.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using System;
using System.ComponentModel.DataAnnotations;

namespace LanroNix.Inpatient.Ef.Entities;

public class ServisStokFis : RaldezaEntity, IRaldezaIntId
{
    public string Aciklama { get; set; }
    public string GirisCikis { get; set; }
    public int? ImhaTuru { get; set; }
    public int? IslemTuru { get; set; }
    public int? IslemYapan { get; set; }
    public DateTime? Krmdinsdate { get; set; }
    public int? Krmdinsoturumid { get; set; }
    public DateTime? Krmdlastupdate { get; set; }
    public int? Krmdlastupoturumid { get; set; }
    public int? Krmdversiyon { get; set; }
    public int? OnkayitId { get; set; }
    public int? OturumKodu { get; set; }
    /// <summary>
    /// Servis is int? in this entity but a string in ServisAlt, ServisStok and ServisYetki.
    /// </summary>
    public int? Servis { get; set; }
    public int Id { get; set; }
    public int? StokKodu { get; set; }
    public int? SurecBirimId { get; set; }
    public DateTime? Tarih { get; set; }
    public string TuketenPersonelTc { get; set; }
}
