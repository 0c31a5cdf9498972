/*
 * Pairs a GrupKodu with a KullaniciKodu; KullaniciUyelikMap sets only its table,
 * KULLANICILAR_UYELIK.
 */
using LanroNix.EntityFrameworkCore.Abstractions;

#nullable disable

namespace LanroNix.Hbys.UserAuth.Ef.Entities;

internal class KullaniciUyelik : RaldezaEntity
{
    public KullaniciUyelik()
    {
    }

    public int GrupKodu { get; set; }
    public int KullaniciKodu { get; set; }
}
