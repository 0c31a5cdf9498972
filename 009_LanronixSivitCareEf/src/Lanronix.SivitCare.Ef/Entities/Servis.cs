/*
 * Holds a service row with a name, an optional Goster value, and two flag values kept as strings
 * rather than bools.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public class Servis:RaldezaEntity,IRaldezaIntId
{
    public string Ad { get; set; }
    public string KonsulteYapilsin { get; set; }
    public int? Goster { get; set; }
    public int Id { get; set; }
    public string EhuOnayiVerebilir { get; set; }
}
