using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

/// <summary>
/// Entity tying nullable OlcekId and FaktorId ints to a Puan, keyed by int Id, with no navigations
/// declared.
/// </summary>
public class FallRiskScore : RaldezaEntity, IRaldezaIntId
{
    public int? OlcekId { get; set; }
    public int? FaktorId { get; set; }
    public int? Puan { get; set; }
    public int Id { get; set; }
}
