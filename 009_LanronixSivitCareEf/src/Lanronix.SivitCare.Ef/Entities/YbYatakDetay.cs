/*
 * Entity pairing YatakId with a device identified both by CihazId and by the text CihazKodu; its
 * int columns are required.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public class YbYatakDetay: RaldezaEntity, IRaldezaIntId
{
    public int YatakId { get; set; }
    public string CihazKodu { get; set; }
    public int CihazId { get; set; }
    public int Id { get; set; }
}
