/*
 * Holds one row of group data: a string GrupAdi, two optional int values and an int Id.
 */
using LanroNix.EntityFrameworkCore.Abstractions;

using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public partial class GrupTipi : RaldezaEntity, IRaldezaIntId
{
    public string GrupAdi { get; set; }

    public int? GrupKodu { get; set; }

    public int? Goster { get; set; }

    public int Id { get; set; }
}
