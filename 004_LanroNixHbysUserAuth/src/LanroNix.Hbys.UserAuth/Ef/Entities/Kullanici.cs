/*
 * Entity for one KULLANICILAR row: an int Id, then only nullable int, decimal and string columns,
 * with no behavior of its own. KullaniciMap supplies its column names, lengths, key sequence and
 * index, and UserAuthContext exposes it as Kullanicilar.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

#nullable disable

namespace LanroNix.Hbys.UserAuth.Ef.Entities;

internal class Kullanici : RaldezaEntity, IRaldezaIntId
{
    public Kullanici()
    {
    }

    /// <summary>
    /// Key, filled from the KULLANICILAR_SIRANO sequence that UserAuthContext declares.
    /// </summary>
    public int Id { get; set; }
    /// <summary>
    /// KullaniciMap indexes this column, so queries that filter on it can use that index.
    /// </summary>
    public int? SabitKurumId { get; set; }
    public int? CalismaSaatiKontrol { get; set; }
    public string DogumhaneModulu { get; set; }
    public string DosyaKurumDegistirme { get; set; }
    public int? Dosyahizmetincelemeyetki { get; set; }
    public string DosyaicerigiGorebilsin { get; set; }
    public string EczanedenIstemYapma { get; set; }
    public string EngellemeNotuKaldirabilir { get; set; }
    public string GizliDosyaGorebilir { get; set; }
    public string GizliHastaGorebilir { get; set; }
    public string Hastafotodegistirebilsin { get; set; }
    public string HizmetDoktorDegistir { get; set; }
    public int? LanronixMenu { get; set; }
    public string KisitliKullanici { get; set; }
    /// <summary>
    /// The only decimal column here, matching the decimal? parameter of UserAuthUtils.GetEnumSet.
    /// </summary>
    public decimal? LabYetkiler { get; set; }
    public int? Labrontsonucugorme { get; set; }
    public string MesaiTuruDegistirebilir { get; set; }
    public int? ModulAcabilmeAdedi { get; set; }
    public string PDosyaGorme { get; set; }
    public string PFiyatDegistirme { get; set; }
    public string PolDosyasiAcma { get; set; }
    public int? PolserAyarYetki { get; set; }
    public string PolserDspuanGor { get; set; }
    /// <summary>
    /// Allows up to 80 characters, while every other string column in this entity is limited to
    /// one.
    /// </summary>
    public string StokDepono { get; set; }
    public int? Stokislemleriyetki { get; set; }
    public string StoktanIlacIsleme { get; set; }
    public string TaburcuIptalYapamaz { get; set; }
    public string TedaviSurdurBitir { get; set; }
    public string TopEkle { get; set; }
    public int? Turu { get; set; }
    public string YatisAcma { get; set; }
    public int? Yenidosyakaydiacmaturyetki { get; set; }
    public int? Yenidosyakaydiacmayetki { get; set; }
    public string YonetimModulu { get; set; }
}
