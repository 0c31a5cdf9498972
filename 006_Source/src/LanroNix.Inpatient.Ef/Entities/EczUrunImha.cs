/*
 * Entity row with an int Id and many nullable fields: Miktar and BirimFiyati as float?, a set of
 * number fields, dates and text.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace LanroNix.Inpatient.Ef.Entities
{
    public class EczUrunImha : RaldezaEntity, IRaldezaIntId
    {
        public string AyniyatMakbuzNo { get; set; }

        public float? BirimFiyati { get; set; }

        public string ButceTuru { get; set; }

        /// <summary>
        /// DepoNo and GirisDetayNo are decimal? here, while UrunKodu and MuadilKodu are int?, so
        /// joins on these fields with other entities may need conversions.
        /// </summary>
        public decimal? DepoNo { get; set; }

        public string DevirCikisTuru { get; set; }

        public int? DonerFisNo { get; set; }

        public int? FisId { get; set; }

        public int? GenelFisNo { get; set; }

        public decimal? GirisDetayNo { get; set; }

        public int? ImhaNo { get; set; }

        public DateTime? ImhaTarihi { get; set; }

        public int? IslemYapan { get; set; }

        /// <summary>
        /// The five Krmd* fields form their own group of two DateTime? values and three int?
        /// values, including Krmdversiyon; nothing in this class sets or updates them.
        /// </summary>
        public DateTime? Krmdinsdate { get; set; }

        public int? Krmdinsoturumid { get; set; }

        public DateTime? Krmdlastupdate { get; set; }

        public int? Krmdlastupoturumid { get; set; }

        public int? Krmdversiyon { get; set; }

        public float? Miktar { get; set; }

        public int? MuadilKodu { get; set; }

        public int? OturumKodu { get; set; }

        public int Id { get; set; }

        /// <summary>
        /// StokHareketId is a string, unlike the int Id of this and most other entities here.
        /// </summary>
        public string StokHareketId { get; set; }

        public int? UrunKodu { get; set; }

        public int? Yil { get; set; }
    }
}
