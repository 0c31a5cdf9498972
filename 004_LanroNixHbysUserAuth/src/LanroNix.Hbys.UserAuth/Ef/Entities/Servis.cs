/*
 * Entity for a SERVIS row: an int Id key, a string Ad and an optional int SkrsKlinikKodu, with
 * columns set by ServisMap.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

#nullable disable

namespace LanroNix.Hbys.UserAuth.Ef.Entities;

internal class Servis : RaldezaEntity, IRaldezaIntId
{
    public Servis()
    {
    }

    public int Id { get; set; }
    public string Ad { get; set; }
    public int? SkrsKlinikKodu { get; set; }
}
