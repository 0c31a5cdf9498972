/*
 * Entity row of a string Kod with its Aciklama, alongside int? Grup, Goster and SabitKurumId. Only
 * Id is non-nullable.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using System.ComponentModel.DataAnnotations;

namespace LanroNix.Inpatient.Ef.Entities;

public class Tanimlamalar : RaldezaEntity, IRaldezaIntId
{
    public int Id { get; set; }
    public string Aciklama { get; set; }
    public int? Goster { get; set; }
    public int? Grup { get; set; }
    public int? SabitKurumId { get; set; }
    public string Kod { get; set; }
}
