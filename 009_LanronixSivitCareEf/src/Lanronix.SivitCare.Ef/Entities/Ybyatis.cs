/*
 * Plain entity with no logic of its own: an int Id and KimlikNo, plus nullable Siralamadegeri and
 * CikisTarihi.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

/// <summary>Yoğun bakım yatışı.</summary>
public class Ybyatis : RaldezaEntity, IRaldezaIntId
{
    public int KimlikNo { get; set; }
    public int? Siralamadegeri { get; set; }
    public DateTime? CikisTarihi { get; set; }
    public int Id { get; set; }
}
