/*
 * Entity row with an int Id and only nullable fields besides it: nine ints and one IslemTarihi.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace LanroNix.Inpatient.Ef.Entities
{
    public class EhuGerekce : RaldezaEntity, IRaldezaIntId
    {
        public int Id { get; set; }

        public int? AntibiyotikKullanimAmaci { get; set; }

        public int? HedeflenenEnfeksiyon { get; set; }

        public DateTime? IslemTarihi { get; set; }

        public int? IslemYapan { get; set; }

        public int? KonsulteId { get; set; }

        public int? OnkayitId { get; set; }

        /// <summary>
        /// OrderUygulamaNo differs in name from OrderUygulamaAyrintiId on EhuOnayTakip and
        /// OrderUygulamaId on KonsulteBilgi, so the three are not interchangeable by name.
        /// </summary>
        public int? OrderUygulamaNo { get; set; }

        public int? OturumKodu { get; set; }

        /// <summary>
        /// PlanlananTedaviSuresi is a bare int?, and this class records no unit for it.
        /// </summary>
        public int? PlanlananTedaviSuresi { get; set; }

        public int? ReceteNo { get; set; }
    }
}
