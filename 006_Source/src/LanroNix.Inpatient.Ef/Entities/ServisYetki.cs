/*
 * Entity row pairing an int? Kullanici with a string Servis, an int? ServisAlt number and an int?
 * ServisSira. Only Id is non-nullable.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using System.ComponentModel.DataAnnotations;

namespace LanroNix.Inpatient.Ef.Entities;

public class ServisYetki : RaldezaEntity, IRaldezaIntId
{
    public int Id { get; set; }
    public int? Kullanici { get; set; }
    public string Servis { get; set; }
    public int? ServisAlt { get; set; }
    public int? ServisSira { get; set; }
}
