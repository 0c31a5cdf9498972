/*
 * Entity keyed by int Id holding mostly nullable int columns, two short? columns and the
 * FaturaSeri and AlerjiKontrolDevrede strings.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public class DytSabitler : RaldezaEntity, IRaldezaIntId
{
    public int? Kdvoran { get; set; }
    public int? Hazineoran { get; set; }
    public int? Shceoran { get; set; }
    public int? Merkezoran { get; set; }
    public string FaturaSeri { get; set; }
    public int? FaturaNo { get; set; }
    public int? RefakatBeslenmeTuru { get; set; }
    public int? YemekVeririkenRasyonZorunlu { get; set; }
    public int? TumRasyonaBesSekliZorunlu { get; set; }
    public int? YemekVerilirkenOgunZorunlu { get; set; }
    public int? EskiYemekYiyenleriDuzenle { get; set; }
    public int? YemekYiyenIptalEdilemez { get; set; }
    public int? HastayiButonIleKabulEt { get; set; }
    /// <summary>
    /// TaburcuHazHastalarListede is a short?, mapped to a smaller integer column than its int?
    /// neighbours; assigning an int to it needs an explicit cast.
    /// </summary>
    public short? TaburcuHazHastalarListede { get; set; }
    public int? DiyetRandevuYonSure { get; set; }
    public int? SabitKurumId { get; set; }
    public string AlerjiKontrolDevrede { get; set; }
    public int? IlkServiseGoreRasyonAl { get; set; }
    /// <summary>
    /// RasyonPaketOguneGoreGetir is also short?, while AlerjiKontrolDevrede above is a string, so
    /// similar-looking columns here don't share one type.
    /// </summary>
    public short? RasyonPaketOguneGoreGetir { get; set; }
    public int? OgunuOlmayanaRasyonVerme { get; set; }
    public int? RasyondaTumPerAktif { get; set; }
    public int Id { get; set; }
}
