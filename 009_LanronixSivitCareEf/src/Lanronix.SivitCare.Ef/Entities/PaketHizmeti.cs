/*
 * Ties one item to PaketKodu, together with ordering, count and flag columns. Every property is
 * non-nullable, so the ints read 0 and the strings read null until set.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public class PaketHizmeti:RaldezaEntity,IRaldezaIntId
{
    public int TetkikSira { get; set; }
    public string Secili { get; set; }
    public int Adet { get; set; }
    public int Siralama { get; set; }
    public string FiyatAtma { get; set; }
    public int Turu { get; set; }
    public int PaketKodu { get; set; }
    public int Id { get; set; }
}
