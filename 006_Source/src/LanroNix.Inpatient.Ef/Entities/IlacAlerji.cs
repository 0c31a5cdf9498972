/*
 * Entity row recording a BarkodNo with Belirtiler, Doktor and KimlikNo, plus IslemTarihi,
 * IslemYapan and OturumKodu; all are nullable except Id.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace LanroNix.Inpatient.Ef.Entities
{
    public class IlacAlerji : RaldezaEntity, IRaldezaIntId
    {
        public string Aciklama { get; set; }

        /// <summary>
        /// BarkodNo is a string, so it compares with EczUrunKayit.BarkodNo without conversion.
        /// </summary>
        public string BarkodNo { get; set; }

        public int? Belirtiler { get; set; }

        public int? Doktor { get; set; }

        public DateTime? IslemTarihi { get; set; }

        public int? IslemYapan { get; set; }

        public int? KimlikNo { get; set; }

        public int? OturumKodu { get; set; }

        public int Id { get; set; }
    }
}
