/*
 * Entity row with an int Id holding nullable counts, prices and rates, plus a BarkodNo string.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace LanroNix.Inpatient.Ef.Entities
{
    public class EczUrunGiris : RaldezaEntity, IRaldezaIntId
    {
        public int? BirimAdeti { get; set; }

        /// <summary>
        /// BirimFiyati is float? while Iskonto and KdvOrani are int?, so arithmetic combining them
        /// mixes single-precision and integer math; 0.1f, for example, is not exact as a float.
        /// </summary>
        public float? BirimFiyati { get; set; }

        public int? DepoNo { get; set; }

        public int? GenelNo { get; set; }

        public float? GirisMiktari { get; set; }

        public int? Iskonto { get; set; }

        public DateTime? KayitTarihi { get; set; }

        public int? KdvOrani { get; set; }

        public int Id { get; set; }

        public int? UrunKodu { get; set; }

        public int? Yil { get; set; }

        public string BarkodNo { get; set; }
    }
}
