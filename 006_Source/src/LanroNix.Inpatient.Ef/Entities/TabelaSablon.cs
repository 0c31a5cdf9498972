/*
 * Entity row holding a SablonTanimi string with nullable IslemTarihi, IslemYapan and OturumKodu,
 * plus five Krmd columns. Unlike Tabela, it has no OnkayitId or Iptal fields.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using System;
using System.ComponentModel.DataAnnotations;

namespace LanroNix.Inpatient.Ef.Entities;

public class TabelaSablon : RaldezaEntity, IRaldezaIntId
{
    public DateTime? IslemTarihi { get; set; }
    public int? IslemYapan { get; set; }
    public DateTime? Krmdinsdate { get; set; }
    public int? Krmdinsoturumid { get; set; }
    public DateTime? Krmdlastupdate { get; set; }
    public int? Krmdlastupoturumid { get; set; }
    public int? Krmdversiyon { get; set; }
    public int? OturumKodu { get; set; }
    public string SablonTanimi { get; set; }
    public int Id { get; set; }
}
