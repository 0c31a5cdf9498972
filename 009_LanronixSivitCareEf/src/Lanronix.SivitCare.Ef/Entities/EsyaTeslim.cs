/*
 * Entity keyed by int Id with a required OnkayitId and otherwise optional strings, nullable ints
 * and two nullable DateTime columns.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public class EsyaTeslim : RaldezaEntity, IRaldezaIntId
{
    public int OnkayitId { get; set; }
    public string GiyimEsyasiCinsi { get; set; }
    public int? GiyimEsyasiAdeti { get; set; }
    /// <summary>
    /// NakitPara and KrediKarti are strings, so no arithmetic or format check is applied to them
    /// here.
    /// </summary>
    public string NakitPara { get; set; }
    public string KrediKarti { get; set; }
    public string Takilar { get; set; }
    public string Diger { get; set; }
    public int? TeslimAlanHemsire { get; set; }
    public int? TeslimEdenHemsire { get; set; }
    public DateTime? TeslimAlmaTarihi { get; set; }
    public string TeslimEdenHasta { get; set; }
    public string TeslimAlanHasta { get; set; }
    public DateTime? GeriTeslimEtmeTarihi { get; set; }
    public int? OturumKodu { get; set; }
    public int Id { get; set; }
}
