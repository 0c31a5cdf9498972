/*
 * Entity row pairing two required ints, ServisId and EngelliServisId, with a required IslemYapan
 * and an optional IslemTarihi; unset ints read as 0.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace LanroNix.Inpatient.Ef.Entities
{
    public class KonsulteEngelliBranslar : RaldezaEntity, IRaldezaIntId
    {
        public int Id { get; set; }

        public int ServisId { get; set; }

        public int EngelliServisId { get; set; }

        public DateTime? IslemTarihi { get; set; }

        public int IslemYapan { get; set; }


    }
}
