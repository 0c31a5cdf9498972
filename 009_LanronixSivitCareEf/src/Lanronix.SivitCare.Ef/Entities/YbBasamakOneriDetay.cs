/*
 * Holds one string Cevap for a BasamakOneriId and BasamakSoruId pair, under the row's own int Id.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public class YbBasamakOneriDetay : RaldezaEntity, IRaldezaIntId
{
    public int BasamakOneriId { get; set; }

    public int BasamakSoruId { get; set; }

    public string Cevap { get; set; }
    public int Id { get; set; }
    public YbBasamakOneriDetay() { }
}
