/*
 * Entity row whose fields are mostly non-nullable: UstId, HizmetId, Adet, IslemYapan and
 * IslemTarihi always hold a value. Tur is a TabelaHizmetlerTuru enum and takes its zero value when
 * unset.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using System;
using System.ComponentModel.DataAnnotations;
using LanroNix.Inpatient.Ef.Entities.Enums;

namespace LanroNix.Inpatient.Ef.Entities;

public class TabelaHizmetler : RaldezaEntity, IRaldezaIntId
{
    public int Id { get; set; }
    public string Aciklama { get; set; }
    public int Adet { get; set; }
    public int HizmetId { get; set; }
    public DateTime IslemTarihi { get; set; }
    public int IslemYapan { get; set; }
    public int? SonradanEklenen { get; set; }
    public TabelaHizmetlerTuru Tur { get; set; }
    public int UstId { get; set; }
}
