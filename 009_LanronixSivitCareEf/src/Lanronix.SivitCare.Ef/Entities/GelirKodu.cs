/*
 * Entity keyed by int Id holding three code-named strings, each followed by an Aciklama string,
 * plus nullable Goster and GelirNo ints.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public class GelirKodu : RaldezaEntity, IRaldezaIntId
{
    public string GelirKod { get; set; }
    public string Aciklama { get; set; }
    public string OzelGelirKodu { get; set; }
    public string Aciklama1 { get; set; }
    public int? Goster { get; set; }
    public string GelirKodu2 { get; set; }
    public string Aciklama2 { get; set; }
    public int? GelirNo { get; set; }
    public int Id { get; set; }
}
