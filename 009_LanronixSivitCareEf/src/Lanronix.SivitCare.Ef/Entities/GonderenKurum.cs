/*
 * Entity keyed by int Id with a KurumAdi string and nullable Turu and Goster ints.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public class GonderenKurum : RaldezaEntity, IRaldezaIntId
{
    public int? Turu { get; set; }
    public string KurumAdi { get; set; }
    public int? Goster { get; set; }
    public int Id { get; set; }
}
