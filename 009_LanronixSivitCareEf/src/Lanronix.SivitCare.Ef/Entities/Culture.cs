/*
 * Plain entity for a culture on a pre-registration. It has a nullable taken flag, type and result
 * codes, a creation date, an optional completion date and a nullable Deleted marker.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

/// <summary>Kültür istemi ve sonucu.</summary>
public class Culture : RaldezaEntity, IRaldezaIntId
{
    public int OnkayitId { get; set; }
    public bool? KulturAlindiMi { get; set; }
    public int? KulturTipi { get; set; }
    public int? KulturSonucu { get; set; }
    public DateTime EkleneTarih { get; set; }
    public DateTime? TamamlanmaTarih { get; set; }
    public int? Deleted { get; set; }
    public int Id { get; set; }
}
