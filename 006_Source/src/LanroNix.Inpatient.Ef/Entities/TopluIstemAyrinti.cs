/*
 * Entity row with a float? Adet, a nullable PharmacyRequestStatus Durumu, int? IstemNo, IlacKodu,
 * DepoNo, Servisi and StokKodu, and a string Acil. Only Id is non-nullable.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using System.ComponentModel.DataAnnotations;
using LanroNix.Inpatient.Ef.Entities.Enums;

namespace LanroNix.Inpatient.Ef.Entities;

public class TopluIstemAyrinti : RaldezaEntity, IRaldezaIntId
{
    public int Id { get; set; }
    public float? Adet { get; set; }
    public int? DepoNo { get; set; }
    public PharmacyRequestStatus? Durumu { get; set; }
    public int? IlacKodu { get; set; }
    public int? IstemNo { get; set; }
    public int? Servisi { get; set; }
    public int? StokKodu { get; set; }
    public int? IslemYapan { get; set; }
    public string Acil { get; set; }
}
