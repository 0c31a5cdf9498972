/*
 * Holds a sub-service row that points to a service both through the int ServisSira and through the
 * string Servis. These are separate columns, so they can disagree if only one is written. Several
 * of its flags are stored as strings.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public class ServisAlt:RaldezaEntity,IRaldezaIntId
{
    public int Id { get; set; }
    public int? ServisSira { get; set; }
    public string Servis { get; set; }
    public string ServisAdi { get; set; }
    public int? Goster { get; set; }
    public int? SorumluDoktor { get; set; }
    public string KonsulteEdilsin { get; set; }
    public int? YogunBakimTipi { get; set; }
    public int? SabitKurumId { get; set; }
    public string Palyatif { get; set; }
    public int? SkrsKlinikKodu { get; set; }
    public int? BinaNo { get; set; }
    public string EhuOnayiVerebilir { get; set; }
    public string YbBasamakSecimiZorunlu { get; set; }
}
