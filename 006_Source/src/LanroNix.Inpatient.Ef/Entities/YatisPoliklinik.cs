/*
 * Entity row whose KayitTarihi, KimlikNo and ProtokolNo are non-nullable, so when unset they hold
 * DateTime.MinValue and 0. OnkayitId is decimal?, and FaturaAcmaTarihi and CikisTarihi are
 * optional.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using System;
using System.ComponentModel.DataAnnotations;

namespace LanroNix.Inpatient.Ef.Entities;

public class YatisPoliklinik : RaldezaEntity, IRaldezaIntId
{
    public DateTime KayitTarihi { get; set; }
    public int KimlikNo { get; set; }
    public decimal? OnkayitId { get; set; }
    public int? PolSer { get; set; }
    public int? PolSerAlt { get; set; }
    public int ProtokolNo { get; set; }
    public int? SabitKurumId { get; set; }
    public int Id { get; set; }
    public string YatPol { get; set; }
    public DateTime? FaturaAcmaTarihi { get; set; }
    public DateTime? CikisTarihi { get; set; }
}
