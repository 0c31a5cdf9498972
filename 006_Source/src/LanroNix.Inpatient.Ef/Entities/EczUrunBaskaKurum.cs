/*
 * Entity row with an int Id, a ButceTuru string and nullable numeric fields, including a float?
 * Miktar.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace LanroNix.Inpatient.Ef.Entities
{
    public class EczUrunBaskaKurum : RaldezaEntity, IRaldezaIntId
    {
        public string ButceTuru { get; set; }

        /// <summary>
        /// DepoNo and GirisDetayNo are decimal? here, whereas EczUrunCikis types DepoNo as int?.
        /// </summary>
        public decimal? DepoNo { get; set; }

        public int? FisId { get; set; }

        public decimal? GirisDetayNo { get; set; }

        public float? Miktar { get; set; }

        public int Id { get; set; }

        public int? Yil { get; set; }
    }
}
