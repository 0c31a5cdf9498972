/*
 * Holds one constant text entry for an optional TaniKodu, tagged by an optional NcpConstType in
 * Turu and an optional Aktif value.
 */
using LanroNix.EntityFrameworkCore.Abstractions;

using Lanronix.SivitCare.Ef.Entities.Enums;

using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public partial class HsbPlaniSabitleri : RaldezaEntity, IRaldezaIntId
{
    public int? TaniKodu { get; set; }

    public NcpConstType? Turu { get; set; }

    public string Aciklama { get; set; }

    public int? Aktif { get; set; }

    public int Id { get; set; }
}
