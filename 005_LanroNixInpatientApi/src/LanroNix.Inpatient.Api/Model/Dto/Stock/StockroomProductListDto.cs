/*
 * One product row of a stockroom listing, with stock levels, expiry, prices and usage codes.
 */
using System;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Model.Dto.Abstractions;

namespace LanroNix.Inpatient.Api.Model.Dto.Stock;

public class StockroomProductListDto : RaldezaDto
{
    public string Antibiyotik { get; set; }

    public int? AntibiyotikUyariGun { get; set; }

    public string BarkodNo { get; set; }

    public float? BirimAdeti { get; set; }

    public string Birimi { get; set; }

    public string DepoAd { get; set; }

    public int? DepoNo { get; set; }

    public int? EhuOnayi { get; set; }

    public string EsDegeriniVer { get; set; }

    public string EsDegerKodu { get; set; }

    public string EtkenMadde { get; set; }

    public int? GelirKodu { get; set; }

    public string GrupAd { get; set; }

    public string GrupKod { get; set; }

    public string HastaBazliMalzeme { get; set; }

    public string IsiktanEtkilenir { get; set; }

    public float? Kalan { get; set; }

    /// <summary>
    /// KullanimAcTok and KullanimSekli are bare int codes. Unlike SignageDrugsDto, this row carries
    /// no matching name fields.
    /// </summary>
    public int? KullanimAcTok { get; set; }

    public int? KullanimSekli { get; set; }

    public string OnayliBitis { get; set; }

    public string ProfilaksideUygulanabilir { get; set; }

    /// <summary>
    /// Nullable, so a row may have no RecipeType.
    /// </summary>
    public RecipeType? ReceteTuru { get; set; }

    public string ServistekiBirimi { get; set; }

    public string UbbBarkodno { get; set; }

    public string UrunAd { get; set; }

    public string UrunKod { get; set; }

    /// <summary>
    /// The only non-nullable numeric field, so an unset value reads as 0.
    /// </summary>
    public int UrunId { get; set; }

    public string UrunUyarilari { get; set; }

    public string Uyusturucu { get; set; }

    public float? TpnAmbalajMiktari { get; set; }

    public float? SatisFiyati { get; set; }

    public DateTime? EnyakinMiat { get; set; }

    /// <summary>
    /// MinMiktar, KritikMiktar and MaxMiktar are nullable floats. A missing level stays null.
    /// </summary>
    public float? MinMiktar { get; set; }

    public float? KritikMiktar { get; set; }

    public float? MaxMiktar { get; set; }
}
