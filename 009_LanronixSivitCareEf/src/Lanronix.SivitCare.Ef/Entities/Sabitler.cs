/*
 * Holds a settings row with a SabitKurumId, two location codes, and two times kept as strings, so
 * callers must parse those times themselves.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public class Sabitler:RaldezaEntity,IRaldezaIntId
{
    public int Id { get; set; }
    public string MesaiBaslangic { get; set; }
    public string MesaiBitis { get; set; }
    public int SabitKurumId { get; set; }
    public decimal? KurumIl { get; set; }
    public decimal? KurumIlce { get; set; }
}
