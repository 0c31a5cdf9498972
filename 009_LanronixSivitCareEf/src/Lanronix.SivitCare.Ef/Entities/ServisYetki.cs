/*
 * Holds a row that pairs a Kullanici with a service given by ServisSira, ServisAlt and the string
 * Servis, all of them optional.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public class ServisYetki:RaldezaEntity,IRaldezaIntId
{
    public int? Kullanici { get; set; }
    public int? ServisSira { get; set; }
    public int? ServisAlt { get; set; }
    public string Servis { get; set; }
    public int Id { get; set; }
}
