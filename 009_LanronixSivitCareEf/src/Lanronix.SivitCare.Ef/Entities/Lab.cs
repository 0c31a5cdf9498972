/*
 * Entity for one laboratory test result, stored by LabMap in LAB. The test value and result are
 * kept as strings of up to 100 characters, not as numbers.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

/// <summary>Laboratuvar test sonucu.</summary>
public class Lab : RaldezaEntity, IRaldezaIntId
{
    public int OnkayitId { get; set; }
    public string LabAlanAdi { get; set; }
    public string TestDegeri { get; set; }
    public string TestSonucu { get; set; }
    public DateTime EkleneTarih { get; set; }
    public int? Deleted { get; set; }
    public int Id { get; set; }
}
