/*
 * Stores one SkrsAdres record under an int Id. Seviye and UstId are non-nullable decimals, so an
 * unset row carries 0 for both, while Kodu and Goster may be null.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public class SkrsAdres : RaldezaEntity, IRaldezaIntId
{
    public string Adi { get; set; }

    public decimal? Kodu { get; set; }

    public decimal Seviye { get; set; }

    public decimal UstId { get; set; }

    public decimal? Goster { get; set; }
    public int Id { get; set; }
    public SkrsAdres() { }
}
