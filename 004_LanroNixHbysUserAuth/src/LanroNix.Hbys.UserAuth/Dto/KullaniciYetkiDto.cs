/*
 * Holds a set of bool switches, one nullable count and lists of enum values from
 * LanroNix.Hbys.UserAuth.Enums as a plain data object derived from RaldezaDto. The constructor
 * pre-creates most of the lists, so a fresh instance answers Contains with false instead of
 * throwing. Nothing in the class fills or checks these values.
 */
using System.Collections.Generic;
using LanroNix.Hbys.UserAuth.Enums;
using LanroNix.Model.Dto.Abstractions;

namespace LanroNix.Hbys.UserAuth.Dto;

public class KullaniciYetkiDto:RaldezaDto
{
    /// <summary>
    /// Creates nine of the ten lists empty, so Add and Contains work on a new instance without null
    /// checks. DepoYetkileri is the one list left out.
    /// </summary>
    public KullaniciYetkiDto()
    {
        SonucGorme = new();
        DosyaAcmaTur = new();
        HizmetInceleme = new();
        DosyaAcma = new();
        ServisStokIslemleri = new();
        LbysMenuYetkiTurleri = new();
        CalismaSaatKontrolu = new();
        AyarYetkiKontrol = new();
        LanronixMenuleri = new();

    }
    public bool IsYonetici { get; set; }

    /// <summary>
    /// The constructor does not create this list, so it stays null until it is assigned. Callers
    /// must null-check it before Add, Contains or enumeration.
    /// </summary>
    public List<string> DepoYetkileri { get; set; }

    public bool IsTop10Ekleyebilsin { get; set; }

    public bool IsStoktanIlacIsleme { get; set; }

    public bool IsHastaFotoDegistirebilsin { get; set; }

    public bool IsKisitliKullanici { get; set; }
    
    
    /// <summary>
    /// The setters accept any list, including null, so the constructor's empty lists hold only
    /// until something replaces them.
    /// </summary>
    public List<SonucGormeYetki> SonucGorme { get; set; }
    public List<YeniDosyaKaydiAcmaTurYetki> DosyaAcmaTur { get; set; }
    public List<HizmetIncelemeYetki> HizmetInceleme { get; set; }
    public List<YeniDosyaKaydiAcmaYetki> DosyaAcma { get; set; }
    public List<StokIslemYetki> ServisStokIslemleri { get; set; }
    public List<LbysMenuYetkiTurleri> LbysMenuYetkiTurleri { get; set; }
    public bool IsPolikliniktenDosyaAcabilir { get; set; }
    public List<IslemYetkiTuru> CalismaSaatKontrolu { get; set; }
    public List<PolserAyarYetki> AyarYetkiKontrol { get; set; }
    public bool IsYetkiliPolikliniklereDosyaAcabilsin { get; set; }
    public bool IsYatisaGonderebilir { get; set; }
    public bool IsMesaiTuruDegistirebilir { get; set; }
    public bool IsGizliHastalariGorebilir { get; set; }
    public bool IsGizliDosyaGorebilir { get; set; }
    public bool IsTaburcuIptalYapamaz { get; set; }
    public bool IsStokYetkisi { get; set; }
    public bool TedaviSurdurBitir { get; set; }
    public bool IsHizmetDoktorDegistirebilir { get; set; }
    public bool IsPolDosyasiAcma { get; set; }
    public bool IsEngellemeNotuKaldirabilir { get; set; }
    public bool IsPolSerDsPuanGor { get; set; }
    public bool IsDosyaicerigiGorebilsin { get; set; }
    // ReSharper disable once InconsistentNaming
    public bool IsDosyaKurumDegistirme { get; set; }
    public bool IsEczanedenIstemYapma { get; set; }
    public List<LanronixMenu> LanronixMenuleri { get; set; }
    /// <summary>
    /// Being nullable, this value starts as null on a new instance, and null stays distinct from 0.
    /// </summary>
    public int? ModulAcabilmeAdedi { get; set; }
    public bool PFiyatDegistirme { get; set; }
    public bool IsDogumhaneModulu { get; set; }
    public bool PDosyaGorme { get; set; }
}
