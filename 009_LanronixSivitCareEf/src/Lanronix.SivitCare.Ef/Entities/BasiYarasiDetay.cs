/*
 * Holds one record tied to another through the non-nullable TakipId, with the enum-typed Sonuc,
 * Degerlendirme and SkalaTuru kept nullable. KayitTarihi and KayitEden are required plain values,
 * while the Degerlendirme note, user and date form a nullable group that can stay null.
 */
using System;
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Ef.Entities
{
    public class BasiYarasiDetay : RaldezaEntity, IRaldezaIntId
    {
        public int TakipId { get; set; }
        public PressureSoresResult? Sonuc { get; set; }
        public PressureSoreEvaluation? Degerlendirme { get; set; }
        public long? TedaviYontemi { get; set; }
        public long? RiskFaktorleri { get; set; }
        /// <summary>
        /// En and Boy are separate decimal? values, so either one can be set without the other.
        /// </summary>
        public decimal? En { get; set; }
        public decimal? Boy { get; set; }
        public string Aciklama { get; set; }
        public string DegerlendirmeNotu { get; set; }
        public int? DegerlendirmeKayitEden { get; set; }
        public DateTime? DegerlendirmeKayitTarihi { get; set; }
        public DateTime KayitTarihi { get; set; }
        public int KayitEden { get; set; }
        public int? RiskSkoru { get; set; }
        public PressureSoresScaleType? SkalaTuru { get; set; }
        public int Id { get; set; }
    }
}
