/*
 * Entity for KULLANICILAR_YETKI_TANIM rows: an int Id plus nullable int columns and a single
 * string, with no behavior of its own. KullaniciYetkiTanimMap gives the column names, and
 * UserAuthContext exposes the set as KullaniciYetkiTanimlari.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

#nullable disable

namespace LanroNix.Hbys.UserAuth.Ef.Entities;

internal class KullaniciYetkiTanim : RaldezaEntity, IRaldezaIntId
{
    public KullaniciYetkiTanim()
    {
    }

    /// <summary>
    /// Key, drawn from the same KULLANICILAR_SIRANO sequence that KullaniciMap names for
    /// Kullanici.Id.
    /// </summary>
    public int Id { get; set; }
    public int? AnamnezYetki { get; set; }
    public int? DosyaGormeYetki { get; set; }
    public int? DosyaMudahaleYetki { get; set; }
    public int? EDogumRaporYetki { get; set; }
    public int? EreceteYetki { get; set; }
    public int? HastaRaporDuzenlemmeYetki { get; set; }
    public int? HastaRaporGormeYetki { get; set; }
    public int? HastaRaporSilmeYetki { get; set; }
    public int? HizmetMudahaleYetki { get; set; }
    public int? HsbPlanYetki { get; set; }
    /// <summary>
    /// The one string column, which the map limits to a single character.
    /// </summary>
    public string IlacIslServisSecebilir { get; set; }
    public int? KanGrubuYetki { get; set; }
    public int? KimlikmudahaleYetki { get; set; }
    public int? KonsulteIslemYetki { get; set; }
    public int? LabDenetimliYapmaYetki { get; set; }
    public int? MamaOnayi { get; set; }
    public int? MedulaYetki { get; set; }
    public int? OdaYetkileri { get; set; }
    public int? OrderYetki { get; set; }
    public int? OrderIslemleriYetki { get; set; }
    public int? RandevuMudahaleYetki { get; set; }
    public int? RezervedenDusurme { get; set; }
    public int? SevkYetki { get; set; }
    public int? TaniIslemYetki { get; set; }
}
