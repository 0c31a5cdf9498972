/*
 * Row pairing a BinaNo with a KullaniciKodu, both non-nullable ints, with no Id property.
 */
using LanroNix.EntityFrameworkCore.Abstractions;

#nullable disable

namespace LanroNix.Hbys.UserAuth.Ef.Entities;

internal class RaporlamaBinaYetki : RaldezaEntity
{
    public RaporlamaBinaYetki()
    {
    }

    public int BinaNo { get; set; }
    public int KullaniciKodu { get; set; }
}
