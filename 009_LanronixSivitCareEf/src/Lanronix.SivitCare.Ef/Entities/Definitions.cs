/*
 * Entity pairing an optional Aciklama text with nullable Grup, Goster and SabitKurumId ints under
 * an int Id key.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public class Definitions : RaldezaEntity, IRaldezaIntId
{
    public string? Aciklama { get; set; }
    public int? Grup { get; set; }
    public int? Goster { get; set; }
    public int? SabitKurumId { get; set; }
    public int Id { get; set; }
}
