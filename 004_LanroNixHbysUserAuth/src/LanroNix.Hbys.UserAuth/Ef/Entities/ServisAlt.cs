/*
 * Entity for a SERVISALT row: an int Id, a string Ad, and three optional ints (ServisId,
 * SorumluDoktorId and SabitKurumId), with columns set by ServisAltMap.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

#nullable disable

namespace LanroNix.Hbys.UserAuth.Ef.Entities;

internal class ServisAlt : RaldezaEntity, IRaldezaIntId
{
    public ServisAlt()
    {
    }

    public int Id { get; set; }
    public int? ServisId { get; set; }
    public int? SorumluDoktorId { get; set; }
    public int? SabitKurumId { get; set; }
    public string Ad { get; set; }
}
