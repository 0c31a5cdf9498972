/*
 * Entity for intubation and tracheostomy follow-up in YB_INTOBASYON_TAKIP; only the stay link and
 * Id are non-nullable.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

/// <summary>Yoğun bakım entübasyon (orotrakeal) ve trakeostomi takibi.</summary>
public class YbIntobasyonTakip : RaldezaEntity, IRaldezaIntId
{
    public int OnkayitId { get; set; }
    public string Uzmanlikalani { get; set; }
    public string AlinmisYol { get; set; }
    public DateTime? OrotrakealTarih { get; set; }
    public string OrotrakealTaniAdi { get; set; }
    public DateTime? TrakeostomiTarih { get; set; }
    public string TrakeostomiTaniAdi { get; set; }
    /// <summary>
    /// Integer flags stored without constraints; null means not recorded.
    /// </summary>
    public int? BuyukDereceyeOne { get; set; }
    public int? EndikasyonYokIskemiyer { get; set; }
    public int? IyilesmeDestegi { get; set; }
    public int Id { get; set; }
}
