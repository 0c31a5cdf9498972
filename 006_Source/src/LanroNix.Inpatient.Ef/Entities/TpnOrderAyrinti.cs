/*
 * Entity row whose ReceteNo and ReceteAyrintiNo are non-nullable ints and are 0 when unset, beside
 * int? IlacKodu and Tur and a float? Miktar.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using System.ComponentModel.DataAnnotations;

namespace LanroNix.Inpatient.Ef.Entities;

public class TpnOrderAyrinti : RaldezaEntity, IRaldezaIntId
{
    public int? IlacKodu { get; set; }
    public float? Miktar { get; set; }
    public int ReceteAyrintiNo { get; set; }
    public int ReceteNo { get; set; }
    public int Id { get; set; }
    public int? Tur { get; set; }
}
