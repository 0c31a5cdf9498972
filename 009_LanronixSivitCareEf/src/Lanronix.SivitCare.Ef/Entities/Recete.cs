/*
 * Holds a minimal row that ties a PrescriptionOrderType to optional OnkayitId and KimlikId keys,
 * with no navigation properties.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Ef.Entities;

public class Recete:RaldezaEntity,IRaldezaIntId
{
    public int? OnkayitId { get; set; }
    public int? KimlikId { get; set; }
    public PrescriptionOrderType? Turu { get; set; }
    public int Id { get; set; }
}
