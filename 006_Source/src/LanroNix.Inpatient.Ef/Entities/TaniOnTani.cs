/*
 * Entity row whose KayitId, KimlikNo, ProtokolNo and TaniOntani are non-nullable ints and are 0
 * when unset. AnaEkTani and TaniTuru are int?, and YatPol is a string.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using System.ComponentModel.DataAnnotations;

namespace LanroNix.Inpatient.Ef.Entities;

public class TaniOnTani : RaldezaEntity, IRaldezaIntId
{
    public int? AnaEkTani { get; set; }
    public int KayitId { get; set; }
    public int KimlikNo { get; set; }
    public int ProtokolNo { get; set; }
    public int Id { get; set; }
    public int TaniOntani { get; set; }
    public int? TaniTuru { get; set; }
    public string YatPol { get; set; }
}
