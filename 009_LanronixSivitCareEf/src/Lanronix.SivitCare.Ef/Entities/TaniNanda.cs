/*
 * Holds one TaniNanda record: an int Id, string Kodu and UstKodu, a name and a nullable Aktif. The
 * codes are strings, so they keep any leading zeros or letters.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public class TaniNanda : RaldezaEntity, IRaldezaIntId
{
    public string Kodu { get; set; }

    public string UstKodu { get; set; }

    public string Adi { get; set; }

    public int? Aktif { get; set; }
    public int Id { get; set; }
    public TaniNanda() { }
}
