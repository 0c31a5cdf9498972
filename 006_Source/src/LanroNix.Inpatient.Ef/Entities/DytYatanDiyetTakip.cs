/*
 * Entity row with an int Id, two decimal? numbers and two optional dates.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace LanroNix.Inpatient.Ef.Entities
{
    public class DytYatanDiyetTakip : RaldezaEntity, IRaldezaIntId
    {
        public int Id { get; set; }

        /// <summary>
        /// OnkayitId is decimal? here, while EhuGerekce and EhuOnayTakip type it as int?, so
        /// joining across them needs a conversion.
        /// </summary>
        public decimal? OnkayitId { get; set; }

        public DateTime? BitisTarihi { get; set; }

        public decimal? DiyetNo { get; set; }

        public DateTime? IslemTarihi { get; set; }
    }
}
