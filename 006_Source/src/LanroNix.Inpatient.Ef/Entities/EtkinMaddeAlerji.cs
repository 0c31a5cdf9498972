/*
 * Entity row with the same fields as IlacAlerji, except that it identifies its subject by
 * EtkinMaddeAdi and EtkinMaddeKodu instead of BarkodNo.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace LanroNix.Inpatient.Ef.Entities
{
    public class EtkinMaddeAlerji : RaldezaEntity, IRaldezaIntId
    {
        public int Id { get; set; }

        public string Aciklama { get; set; }

        /// <summary>
        /// Belirtiler is a single int?, not a collection.
        /// </summary>
        public int? Belirtiler { get; set; }

        public int? Doktor { get; set; }

        public string EtkinMaddeAdi { get; set; }

        public string EtkinMaddeKodu { get; set; }

        public DateTime? IslemTarihi { get; set; }

        public int? IslemYapan { get; set; }

        public int? KimlikNo { get; set; }

        public int? OturumKodu { get; set; }
    }
}
