/*
 * Entity row sharing ButceTuru, DepoNo, FisId, GirisDetayNo, Miktar and Yil with
 * EczUrunBaskaKurum, and adding UrunKodu, GenelNo and MuadilKodu.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace LanroNix.Inpatient.Ef.Entities
{
    public class EczUrunCikis : RaldezaEntity, IRaldezaIntId
    {
        public string ButceTuru { get; set; }

        public int? DepoNo { get; set; }

        public int? FisId { get; set; }

        public decimal? GenelNo { get; set; }

        public decimal? GirisDetayNo { get; set; }

        public float? Miktar { get; set; }

        public int Id { get; set; }

        public int? UrunKodu { get; set; }

        public int? Yil { get; set; }

        /// <summary>
        /// MuadilKodu is decimal? here but int? in EczUrunImha, so comparing the two needs a
        /// conversion.
        /// </summary>
        public decimal? MuadilKodu { get; set; }
    }
}
