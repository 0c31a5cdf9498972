/*
 * Entity row assigning a MuadilGrubu number, with optional IslemTarihi and IslemYapan.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace LanroNix.Inpatient.Ef.Entities
{
    public class EczMuadilTanim : RaldezaEntity, IRaldezaIntId
    {
        public int Id { get; set; }

        /// <summary>
        /// Non-nullable int, so an unset group reads as 0.
        /// </summary>
        public int MuadilGrubu { get; set; }

        public DateTime? IslemTarihi { get; set; }

        public int? IslemYapan { get; set; }
    }
}
