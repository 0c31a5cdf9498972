/*
 * Holds one SkrsSabit record. Unlike the other entities here, it has no Id property and does not
 * implement IRaldezaIntId.
 */
using LanroNix.EntityFrameworkCore.Abstractions;

namespace Lanronix.SivitCare.Ef.Entities;

public class SkrsSabit : RaldezaEntity
{
    public int SbrsSistemNo { get; set; }

    public int Kodu { get; set; }

    public string AlanAdi { get; set; }

    public int? Aktif { get; set; }

    public int? GosterimSirasi { get; set; }
    public SkrsSabit() { }
}
