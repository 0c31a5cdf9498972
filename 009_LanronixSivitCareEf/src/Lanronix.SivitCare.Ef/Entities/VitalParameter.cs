/*
 * Entity for respiratory readings in VITAL_PARAMETER; each reading is a nullable decimal, so a row
 * may hold any subset.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

/// <summary>Cihazdan alınan solunum parametreleri (FiO2, SpO2, PaO2).</summary>
public class VitalParameter : RaldezaEntity, IRaldezaIntId
{
    public int OnkayitId { get; set; }
    public decimal? FIO2 { get; set; }
    public decimal? SpO2 { get; set; }
    public decimal? PaO2 { get; set; }
    public DateTime EkleneTarih { get; set; }
    public int? Deleted { get; set; }
    public int Id { get; set; }
}
