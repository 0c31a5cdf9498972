/*
 * Holds one record as a flat set of settable properties with no behavior, on a RaldezaEntity base
 * and implementing IRaldezaIntId. With nullable disable in force, the string properties can hold
 * null without compiler warnings. Id and OnkayitId are the only non-nullable value properties, so
 * a new instance has 0 in both and null in every other property.
 */
#nullable disable

using System;
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities
{
    public class Acil112Talep : RaldezaEntity, IRaldezaIntId
    {

        public int Id { get; set; }
        public int? Turu { get; set; }
        public int? IslemYapan { get; set; }
        public DateTime? IslemTarihi { get; set; }
        public int? OturumKodu { get; set; }
        /// <summary>
        /// Being a plain int, an unset value reads as 0 rather than null, so a null check can never
        /// show that it was left out.
        /// </summary>
        public int OnkayitId { get; set; }
        public int? SevkBilgileriId { get; set; }
        public DateTime? SevkTarihi { get; set; }
        /// <summary>
        /// Several code-like values, such as this one and HastaNakilTipi, are decimal? while
        /// others, such as NakilYolu, are int?, so assigning one kind to the other needs an
        /// explicit decimal-to-int cast.
        /// </summary>
        public decimal? KomutaMerkezi { get; set; }
        public int? NakilYolu { get; set; }
        public decimal? HastaNakilTipi { get; set; }
        public int? SevkNedeni { get; set; }
        public int? DoktorIhtiyaci { get; set; }
        public decimal? Bilinc { get; set; }
        public decimal? Solunum { get; set; }
        public decimal? SolunumIslem { get; set; }
        public decimal? BransIhtiyac { get; set; }
        public decimal? TeyitliVaka { get; set; }
        public decimal? KblEdnKurum { get; set; }
        public decimal? KblEdnKlinik { get; set; }
        public string KblEdnPerAdi { get; set; }
        public string KblEdnPerSoyad { get; set; }
        public string KblEdnPerTel { get; set; }
        public string PatolojikBulgular { get; set; }
        public string TetkikBilgileri { get; set; }
        public string YplnMedikalIslm { get; set; }
        public string StnnMedikalIslm { get; set; }
        public string RaldezaStnnMdlIslm { get; set; }
        public string YakiniAdi { get; set; }
        public string YakiniSoyadi { get; set; }
        public string YakiniTel { get; set; }
        public string YakiniAdres { get; set; }
        /// <summary>
        /// UssSonGonderimTarihi and UssSonucKodu are separate nullable values; nothing here
        /// requires one to be set with the other.
        /// </summary>
        public DateTime? UssSonGonderimTarihi { get; set; }
        public string UssSonucKodu { get; set; }
        public decimal? NklTlpEdenKlnk { get; set; }
        public decimal? NklEdlmkStndgKlnk { get; set; }
        public string GestasyonHaftasi { get; set; }
        public decimal? DogumAgirligi { get; set; }
        public decimal? MevcutAgirlik { get; set; }
        public decimal? DogumYontemi { get; set; }
        public decimal? Apgar1 { get; set; }
        public decimal? Apgar5 { get; set; }
        public decimal? SevkEdenDoktor { get; set; }
        /// <summary>
        /// IptalNedeni, IptalEden and IptalTarihi are likewise independent, so any of them can be
        /// null while the others are set.
        /// </summary>
        public int? IptalNedeni { get; set; }
        public int? IptalEden { get; set; }
        public DateTime? IptalTarihi { get; set; }
        public decimal? HekimIhtNedeniyle { get; set; }
        public decimal? YogBakOlmamasi { get; set; }
        public decimal? YogBakDolulugu { get; set; }
        public decimal? GorCihazOlmamasi { get; set; }
        public decimal? OzelBirimDolulugu { get; set; }
        public decimal? OzelBirimOlmamasi { get; set; }
    }
}
