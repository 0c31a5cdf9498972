/*
 * Entity row linking an int? Kullanici to int? StokNo and AltStokNo, with EskiId, SabitKurumId and
 * four Krmd columns. Every field except Id may be null.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using System;
using System.ComponentModel.DataAnnotations;

namespace LanroNix.Inpatient.Ef.Entities;

public class StokYetki : RaldezaEntity, IRaldezaIntId
{
    public int? AltStokNo { get; set; }
    public int? EskiId { get; set; }
    public DateTime? Krmdinsdate { get; set; }
    public int? Krmdinsoturumid { get; set; }
    public DateTime? Krmdlastupdate { get; set; }
    public int? Krmdlastupoturumid { get; set; }
    public int? Kullanici { get; set; }
    public int? SabitKurumId { get; set; }
    public int Id { get; set; }
    public int? StokNo { get; set; }
}
