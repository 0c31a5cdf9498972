/*
 * Entity row tying a float Doz to a required UrunKodu and an IlacDozKontrolTurleri value, with two
 * optional float criteria plus IslemTarihi, IslemYapan and OturumKodu.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Model.Interfaces;

namespace LanroNix.Inpatient.Ef.Entities
{
    public class EczUrunDozBilgisi : RaldezaEntity, IRaldezaIntId
    {
        public int Id { get; set; }

        /// <summary>
        /// Doz, IslemYapan, Tur and UrunKodu are non-nullable, so unset ones read as 0 or as the
        /// enum's zero value, never null.
        /// </summary>
        public float Doz { get; set; }

        public DateTime? IslemTarihi { get; set; }

        public int IslemYapan { get; set; }

        public float? Kriter1 { get; set; }

        public float? Kriter2 { get; set; }

        public int? OturumKodu { get; set; }

        public int? SabitKurumId { get; set; }

        public IlacDozKontrolTurleri Tur { get; set; }

        public int UrunKodu { get; set; }
    }
}
