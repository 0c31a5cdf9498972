/*
 * Entity linking nullable OlcekId and OnlemId ints with an optional date and OturumKodu, keyed by
 * int Id; no navigations are declared.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public class DusmeRiskiAlinanOnlem : RaldezaEntity, IRaldezaIntId
{
    public int? OlcekId { get; set; }
    public int? OnlemId { get; set; }
    public DateTime? IslemTarihi { get; set; }
    public int? OturumKodu { get; set; }
    public int Id { get; set; }
}
