/*
 * Plain entity pairing a patient id with one allergy name, each row with its own int Id.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

/// <summary>Hastanın alerjileri.</summary>
public class Allergies : RaldezaEntity, IRaldezaIntId
{
    public int PatientId { get; set; }
    public string Name { get; set; }
    public int Id { get; set; }
}
