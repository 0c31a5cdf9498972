/*
 * Entity with four nullable int columns and an int Id key; nothing in this class links those ints
 * to other entities.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public class CalistigiServis : RaldezaEntity, IRaldezaIntId
{
    public int? DoktorKodu { get; set; }
    public int? GorevServis { get; set; }
    public int? GorevServisAlt { get; set; }
    public int? GorevYeri { get; set; }
    public int Id { get; set; }
}
