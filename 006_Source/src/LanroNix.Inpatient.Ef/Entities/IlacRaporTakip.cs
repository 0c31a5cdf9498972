/*
 * Entity row with nullable fields covering KimlikNo, EtkenMadde text and code, RaporTakipNo, two
 * dates, notes, two int doses and a DozBirim.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace LanroNix.Inpatient.Ef.Entities
{
    public class IlacRaporTakip : RaldezaEntity, IRaldezaIntId
    {
        public int Id { get; set; }

        public int? KimlikNo { get; set; }

        public string EtkenMadde { get; set; }

        public string EtkenMaddeKodu { get; set; }

        public int? RaporTakipNo { get; set; }

        public DateTime? RaporTarihi { get; set; }

        /// <summary>
        /// RaporTarihi and SonGecerklilikTarihi are independent DateTime? values, and no order
        /// between them is checked here.
        /// </summary>
        public DateTime? SonGecerklilikTarihi { get; set; }

        public string Aciklama { get; set; }

        public DateTime? IslemTarihi { get; set; }

        public int? OturumKodu { get; set; }

        public int? IslemYapan { get; set; }

        public string RaporAciklama { get; set; }

        /// <summary>
        /// Doz1 and Doz2 are int?, so fractional amounts such as 0.5 cannot be held, and DozBirim
        /// is free text.
        /// </summary>
        public int? Doz1 { get; set; }

        public int? Doz2 { get; set; }

        public string DozBirim { get; set; }
    }
}
