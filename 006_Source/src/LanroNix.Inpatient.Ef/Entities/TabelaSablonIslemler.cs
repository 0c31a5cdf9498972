/*
 * Entity row with the same properties and types as TabelaIslemler: a non-nullable int UstId, an
 * optional TabelaIslemTuru with an int? Deger, and nullable Krmd and OturumKodu columns.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using System;
using System.ComponentModel.DataAnnotations;
using LanroNix.Inpatient.Ef.Entities.Enums;

namespace LanroNix.Inpatient.Ef.Entities;

public class TabelaSablonIslemler : RaldezaEntity, IRaldezaIntId
{
    public string Aciklama { get; set; }
    public int? Deger { get; set; }
    public DateTime? IslemTarihi { get; set; }
    public TabelaIslemTuru? IslemTuru { get; set; }
    public int? IslemYapan { get; set; }
    public DateTime? Krmdinsdate { get; set; }
    public int? Krmdinsoturumid { get; set; }
    public DateTime? Krmdlastupdate { get; set; }
    public int? Krmdlastupoturumid { get; set; }
    public int? Krmdversiyon { get; set; }
    public int? OturumKodu { get; set; }
    public int Id { get; set; }
    public int? SonradanEklenen { get; set; }
    /// <summary>
    /// UstId is a non-nullable int, so a row created without setting it carries 0.
    /// </summary>
    public int UstId { get; set; }
}
