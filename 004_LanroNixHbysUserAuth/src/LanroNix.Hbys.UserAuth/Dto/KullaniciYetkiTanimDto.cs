/*
 * Defines three data objects derived from RaldezaDto. KullaniciYetkiTanimDto holds lists of enum
 * values, all created empty by its constructor, and derives two read-only flags by testing
 * DosyaIncelemeYetki for specific members. ServisDto describes one entry with ids and names.
 * ServisYetkiDto groups four lists of ServisDto whose getters create an empty list on first read,
 * so a getter never returns null.
 */
using System.Collections.Generic;
using System.Linq;
using LanroNix.Hbys.UserAuth.Enums;
using LanroNix.Model.Dto.Abstractions;

namespace LanroNix.Hbys.UserAuth.Dto;

public sealed class KullaniciYetkiTanimDto : RaldezaDto
{
    /// <summary>
    /// Every list property starts as an empty list, so a new instance reports no values instead of
    /// throwing on Contains. The setters can still assign null later.
    /// </summary>
    public KullaniciYetkiTanimDto()
    {
        OdaYetkileri = new List<OdaYetki>();
        KimlikIslemleriYetki = new List<KimlikIslemYetki>();
        DosyaIslemleriYetki = new List<DosyaIslemYetki>();
        RandevuMudahaleYetki = new List<RandevuMudahaleYetki>();
        HizmetIslemleriYetki = new List<HizmetIslemYetki>();
        KanGrubuYetkisi = new List<IslemYetkiTuru>();
        DosyaIncelemeYetki = new List<HastaListeGormeYetki>();
        MedulaYetki = new List<KullaniciMedulaIslemYetki>();
        HastaRaporGormeYetki = new List<HastaRaporTuru>();
        HastaRaporSilmeYetki = new List<HastaRaporTuru>();
        HastaRaporDuzenlemeYetki = new List<HastaRaporTuru>();
        EReceteIslemYetki = new List<IslemYetkiTuru>();
        SevkIslemYetki = new List<IslemYetkiTuru>();
        OrderIslemYetkisi = new List<IslemYetkiTuru>();
        RezervedenDusurmeYetkisi = new List<IslemYetkiTuru>();
        MamaOnayi = new List<IslemYetkiTuru>();
        TetkikSonucDenetimliYapma = new List<IslemYetkiTuru>();
        HsbPlanYetkisi = new List<HsbPlanYetki>();
        OrderIslemleriYetki = new List<OrderIslemYetki>();
        TaniIslemYetki = new List<IslemYetkiTuru>();
        KonsulteIslemleri = new List<IslemYetkiTuru>();

        AnamnezYetki = new List<IslemYetkiTuru>();
        DogumRaporYetki = new List<DogumRaporYetki>();
    }


    public List<OdaYetki> OdaYetkileri { get; set; }

    public List<KimlikIslemYetki> KimlikIslemleriYetki { get; set; }

    public List<DosyaIslemYetki> DosyaIslemleriYetki { get; set; }

    /// <summary>
    /// This property shares its name with its element enum. Inside this class the bare name can
    /// mean either one, and C# picks the type or the property from context; DogumRaporYetki works
    /// the same way.
    /// </summary>
    public List<RandevuMudahaleYetki> RandevuMudahaleYetki { get; set; }

    public List<HizmetIslemYetki> HizmetIslemleriYetki { get; set; }

    public List<IslemYetkiTuru> KanGrubuYetkisi { get; set; }

    public List<IslemYetkiTuru> TaniIslemYetki { get; set; }

    public List<HastaListeGormeYetki> DosyaIncelemeYetki { get; set; }
    
    /// <summary>
    /// True only when the list is non-null and holds ServisleriAyniAndaGorme. It is recomputed on
    /// each read, so adding or removing that member changes the result at once, and a null list
    /// gives false instead of an exception. Example: a list of [PoliklinikleriAyniAndaGorme] yields
    /// false here and true on the next property.
    /// </summary>
    public bool IsServislerinTamaminiGorsun => DosyaIncelemeYetki is not null && DosyaIncelemeYetki.Contains(HastaListeGormeYetki.ServisleriAyniAndaGorme);
    public bool IsPolikliniklerinTamaminiGorsun => DosyaIncelemeYetki is not null && DosyaIncelemeYetki.Contains(HastaListeGormeYetki.PoliklinikleriAyniAndaGorme);

    public List<KullaniciMedulaIslemYetki> MedulaYetki { get; set; }
    /// <summary>
    /// These three lists share the HastaRaporTuru element type, but a value in one list says
    /// nothing about the other two.
    /// </summary>
    public List<HastaRaporTuru> HastaRaporGormeYetki { get; set; }
    public List<HastaRaporTuru> HastaRaporSilmeYetki { get; set; }
    public List<HastaRaporTuru> HastaRaporDuzenlemeYetki { get; set; }
    public List<IslemYetkiTuru> EReceteIslemYetki { get; set; }
    public List<IslemYetkiTuru> SevkIslemYetki { get; set; }
    public List<IslemYetkiTuru> OrderIslemYetkisi { get; set; }
    public List<IslemYetkiTuru> RezervedenDusurmeYetkisi { get; set; }
    public List<IslemYetkiTuru> MamaOnayi { get; set; }
    public List<IslemYetkiTuru> TetkikSonucDenetimliYapma { get; set; }
    public List<HsbPlanYetki> HsbPlanYetkisi { get; set; }
    /// <summary>
    /// This list differs from OrderIslemYetkisi above. That list holds IslemYetkiTuru values and
    /// this one holds OrderIslemYetki values, so the two are checked separately.
    /// </summary>
    public List<OrderIslemYetki> OrderIslemleriYetki { get; set; }
    public bool IsHastayaUrunIslerkenServisSecebilsin { get; set; }
    public List<IslemYetkiTuru> KonsulteIslemleri { get; set; }
    public List<IslemYetkiTuru> AnamnezYetki { get; set; }
    public List<DogumRaporYetki> DogumRaporYetki { get; set; }
}

/// <summary>
/// Id is non-nullable and defaults to 0, while ServisId and ServisAltId stay null when absent. The
/// three strings have no defaults and may be null.
/// </summary>
public class ServisDto : RaldezaDto
{
    public int Id { get; set; }
    public int? ServisId { get; set; }
    public int? ServisAltId { get; set; }
    public string ServisAdi { get; set; }
    public string ServisAltAdi { get; set; }
    public string Servis { get; set; }
}

public class ServisYetkiDto : RaldezaDto
{
    private List<ServisDto> _yetkiliPoliklinikAltListe;

    private List<ServisDto> _yetkiliPoliklinikListe;

    private List<ServisDto> _yetkiliServisAltListe;
    private List<ServisDto> _yetkiliServisListe;

    public List<ServisDto> YetkiliServisListe
    {
        // The first read of a null field stores a new empty list and returns it. Later reads
        // return the same instance, so items added through the getter persist. Assigning null
        // resets the field, and the next read creates a fresh empty list.
        get => _yetkiliServisListe ?? (_yetkiliServisListe = new List<ServisDto>());
        set => _yetkiliServisListe = value;
    }

    public List<ServisDto> YetkiliServisAltListe
    {
        get => _yetkiliServisAltListe ?? (_yetkiliServisAltListe = new List<ServisDto>());
        set => _yetkiliServisAltListe = value;
    }

    public List<ServisDto> YetkiliPoliklinikListe
    {
        get => _yetkiliPoliklinikListe ?? (_yetkiliPoliklinikListe = new List<ServisDto>());
        set => _yetkiliPoliklinikListe = value;
    }

    public List<ServisDto> YetkiliPoliklinikAltListe
    {
        get => _yetkiliPoliklinikAltListe ?? (_yetkiliPoliklinikAltListe = new List<ServisDto>());
        set => _yetkiliPoliklinikAltListe = value;
    }
}
