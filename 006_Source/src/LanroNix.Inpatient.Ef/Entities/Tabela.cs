/*
 * Entity header row whose OnkayitId is a non-nullable int and is 0 when unset. All of its dates,
 * including KesinlestirmeTarihi and IptalTarihi, are nullable.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using System;
using System.ComponentModel.DataAnnotations;

namespace LanroNix.Inpatient.Ef.Entities;

public class Tabela : RaldezaEntity, IRaldezaIntId
{
    public int Id { get; set; }
    public DateTime? IslemTarihi { get; set; }
    public int? IslemYapan { get; set; }
    public DateTime? KesinlestirmeTarihi { get; set; }
    public int OnkayitId { get; set; }
    public DateTime? Tarih { get; set; }

    public DateTime? IptalTarihi { get; set; }
    public string IptalAciklama { get; set; }
}
