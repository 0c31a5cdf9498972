/*
 * Entity for a vasopressor record in VASOPRESSOR; each drug is a nullable flag, so unrecorded
 * differs from false.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

/// <summary>Vazopressör uygulaması.</summary>
public class Vasopressor : RaldezaEntity, IRaldezaIntId
{
    public int OnkayitId { get; set; }
    public bool? Dopamin { get; set; }
    public bool? Dobutamin { get; set; }
    public DateTime EkleneTarih { get; set; }
    public int? Deleted { get; set; }
    public int Id { get; set; }
}
