/*
 * Entity row that repeats TabelaOrder's properties with identical types. It adds five Krmd
 * columns: Krmdinsdate, Krmdinsoturumid, Krmdlastupdate, Krmdlastupoturumid and Krmdversiyon.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using System;
using System.ComponentModel.DataAnnotations;
using LanroNix.Inpatient.Ef.Entities.Enums;

namespace LanroNix.Inpatient.Ef.Entities;

public class TabelaSablonOrder : RaldezaEntity, IRaldezaIntId
{
    public int? AcTok { get; set; }
    public string Aciklama { get; set; }
    public string BarkodNo { get; set; }
    public DateTime? IslemTarihi { get; set; }
    public int? IslemYapan { get; set; }
    public DateTime? Krmdinsdate { get; set; }
    public int? Krmdinsoturumid { get; set; }
    public DateTime? Krmdlastupdate { get; set; }
    public int? Krmdlastupoturumid { get; set; }
    public int? Krmdversiyon { get; set; }
    public int? KullanimSekli { get; set; }
    public OrderType? OrderTuru { get; set; }
    public int? OturumKodu { get; set; }
    public int? Saat { get; set; }
    public int Id { get; set; }
    public int? SonradanEklenen { get; set; }
    public string StoktaMevcut { get; set; }
    public int? UrunKodu { get; set; }
    /// <summary>
    /// UstId is the only non-nullable field besides Id, so it stays 0 when unset.
    /// </summary>
    public int UstId { get; set; }
    public int? V1 { get; set; }
    /// <summary>
    /// V2 is float? while V1 is int?, so a value like 2.5 fits only in V2.
    /// </summary>
    public float? V2 { get; set; }
    public string YanindaGetirdi { get; set; }
}
