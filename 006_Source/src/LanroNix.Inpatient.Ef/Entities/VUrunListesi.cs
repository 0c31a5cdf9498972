/*
 * Entity row of 54 properties describing one product: codes and names, packaging and unit amounts,
 * and many string-typed flags such as Psikotrop and Uyusturucu. Only Id is non-nullable.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using System;
using System.ComponentModel.DataAnnotations;
using LanroNix.Inpatient.Ef.Entities.Enums;

namespace LanroNix.Inpatient.Ef.Entities;

public class VUrunListesi : RaldezaEntity, IRaldezaIntId
{
    public int Id { get; set; }
    public string AkisHiziGirilebilir { get; set; }
    public string Antibiyotik { get; set; }
    public int? AntibiyotikUyariGun { get; set; }
    public string BarkodNo { get; set; }
    /// <summary>
    /// BinaNo is a string here but int? in ServisStok.
    /// </summary>
    public string BinaNo { get; set; }
    public int? BirimAdeti { get; set; }
    public string Birimi { get; set; }
    /// <summary>
    /// Cinsiyet is bool?, so it has three states: null, false and true.
    /// </summary>
    public bool? Cinsiyet { get; set; }
    public string DarTerapotik { get; set; }
    public string DepoAdi { get; set; }
    public int? DepoNo { get; set; }
    public string DoktorRaporu { get; set; }
    public int? EhuOnayi { get; set; }
    public string EmzirirkenKullanilmaz { get; set; }
    /// <summary>
    /// Enyakinmiat is a nullable DateTime, so a product without this value holds null, not
    /// DateTime.MinValue.
    /// </summary>
    public DateTime? Enyakinmiat { get; set; }
    public string EsdegeriniVer { get; set; }
    public string Esdegerkodu { get; set; }
    public string EtkenMadde { get; set; }
    public int? FarmakolojikGrupId { get; set; }
    public string GebelikteKullanilmaz { get; set; }
    public int? GelirKodu { get; set; }
    public string GozBilgisiGirilebilir { get; set; }
    public string GrupAdi { get; set; }
    public string GrupKodu { get; set; }
    public int? HamileKriter { get; set; }
    public string HastaBazliMalzeme { get; set; }
    public float? IegmAmbalajMiktari { get; set; }
    public string IsiktanEtkilenir { get; set; }
    public int? Kalan { get; set; }
    public int? KullanimAcTok { get; set; }
    public int? KullanimSekli { get; set; }
    public string KurulRaporu { get; set; }
    public string OnayliBitis { get; set; }
    public string PaketKatlariOlarakIste { get; set; }
    public string ProfilaksideUygulanabilir { get; set; }
    public string Psikotrop { get; set; }
    /// <summary>
    /// ReceteTuru uses RecipeType?, and null means no type is set.
    /// </summary>
    public RecipeType? ReceteTuru { get; set; }
    public int? SabitKurumId { get; set; }
    /// <summary>
    /// SatisFiyati is float?, which keeps about seven significant digits, so 123456.78 is stored as
    /// 123456.78125.
    /// </summary>
    public float? SatisFiyati { get; set; }
    public string ServisteGorunsunmu { get; set; }
    public string ServistekiBirimi { get; set; }
    public string SutKodu { get; set; }
    public string TpnAmbalajBirimi { get; set; }
    /// <summary>
    /// TpnAmbalajBirimi and TpnAmbalajMiktari match the string and float? types of the same names
    /// in VReceteAyrinti.
    /// </summary>
    public float? TpnAmbalajMiktari { get; set; }
    public string UbbBarkodno { get; set; }
    public int? UniteAdeti { get; set; }
    public string UrunAdi { get; set; }
    /// <summary>
    /// UrunKodu is a string here, while TabelaOrder and TabelaSablonOrder store UrunKodu as int?.
    /// </summary>
    public string UrunKodu { get; set; }
    public string UrunUyarilari { get; set; }
    public string Uyusturucu { get; set; }
    public string YarimdozReceteEdilemez { get; set; }
    public int? Yil { get; set; }
    public string YuksekRiskliIlac { get; set; }
}
