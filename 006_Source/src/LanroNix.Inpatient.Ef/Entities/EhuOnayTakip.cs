/*
 * Entity row whose nullable fields fall into pairs, with Durduran alongside DurdurmaTarihi,
 * Reddeden alongside RedTarihi and IslemYapan alongside KayitTarihi, plus several int? id fields;
 * the model allows any pair to stay empty.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace LanroNix.Inpatient.Ef.Entities
{
    public class EhuOnayTakip : RaldezaEntity, IRaldezaIntId
    {
        public int? Durduran { get; set; }

        public DateTime? DurdurmaTarihi { get; set; }

        public int? IlacKodu { get; set; }

        public int? IslemYapan { get; set; }

        /// <summary>
        /// KacSaatSonraOnayGerekli is a plain int?, so null and 0 are distinct values to the model.
        /// </summary>
        public int? KacSaatSonraOnayGerekli { get; set; }

        public DateTime? KayitTarihi { get; set; }

        public int? KonsulteId { get; set; }

        public int? OnkayitId { get; set; }

        public int? OrderUygulamaAyrintiId { get; set; }

        public int? ReceteAyrintiNo { get; set; }

        public DateTime? RedTarihi { get; set; }

        public int? Reddeden { get; set; }

        public int Id { get; set; }
    }
}
