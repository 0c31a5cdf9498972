/*
 * Entity for sepsis follow-up in YB_SEPSIS_TAKIP; stage, status and scores are nullable ints.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

/// <summary>Yoğun bakım sepsis takibi (sepsis / septik şok evresi, skorları).</summary>
public class YbSepsisTakip : RaldezaEntity, IRaldezaIntId
{
    public int OnkayitId { get; set; }
    public int? SepsisEvre { get; set; }
    public int? Durum { get; set; }
    /// <summary>
    /// Non-nullable and required in the mapping, so every row carries a sepsis date.
    /// </summary>
    public DateTime SepsisTarihi { get; set; }
    public string ProkalsitoninData { get; set; }
    public int? VazopressorVeridemi { get; set; }
    public int? SofaScore { get; set; }
    public int? QsofaScore { get; set; }
    public int? Deleted { get; set; }
    public int Id { get; set; }
}
