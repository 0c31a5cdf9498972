/*
 * Entity keyed by int Id combining a nullable FallRiskScaleType OlcekTuru with nullable Turu,
 * Siralama, Puan and Aktif ints and a Tanimi string.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Ef.Entities;

public class FallRiskFactor : RaldezaEntity, IRaldezaIntId
{
    public int? Turu { get; set; }
    public FallRiskScaleType? OlcekTuru { get; set; }
    public int? Siralama { get; set; }
    public string Tanimi { get; set; }
    public int? Puan { get; set; }
    public int? Aktif { get; set; }
    public int Id { get; set; }
}
