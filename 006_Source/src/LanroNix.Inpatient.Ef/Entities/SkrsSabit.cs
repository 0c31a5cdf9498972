/*
 * Entity row of coded values. Aktif and Kodu are non-nullable ints and are 0 when unset, while
 * AlanAdi, KodTipiAdi and GosterimSirasi may be null.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using System.ComponentModel.DataAnnotations;

namespace LanroNix.Inpatient.Ef.Entities;

public class SkrsSabit : RaldezaEntity, IRaldezaIntId
{
    public int Id { get; set; }
    public int Aktif { get; set; }
    public string AlanAdi { get; set; }
    public int? GosterimSirasi { get; set; }
    public string KodTipiAdi { get; set; }
    public int Kodu { get; set; }
}
