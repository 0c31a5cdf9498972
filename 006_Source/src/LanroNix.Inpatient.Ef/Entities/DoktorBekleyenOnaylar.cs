/*
 * Entity row whose Gonderen* and KabulEden* fields form two matching groups of three ints plus one
 * date; every field but Id is nullable, so the model allows a row to be stored with the KabulEden
 * group still empty.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Model.Interfaces;

namespace LanroNix.Inpatient.Ef.Entities
{
    public class DoktorBekleyenOnaylar : RaldezaEntity, IRaldezaIntId
    {
        public int? DoktorKodu { get; set; }

        public int? Gonderen { get; set; }

        public int? GonderenOnkayitId { get; set; }

        public int? GonderenOturumKodu { get; set; }

        public DateTime? GondermeTarihi { get; set; }

        public int? KabulEden { get; set; }

        public int? KabulEdenOnkayitId { get; set; }

        public int? KabulEdenOturumKodu { get; set; }

        public DateTime? KabulTarihi { get; set; }

        public int? KaynakId { get; set; }

        public int Id { get; set; }

        /// <summary>
        /// Nullable DoktorOnayTuru, so null means no value is set rather than the enum's zero
        /// value.
        /// </summary>
        public DoktorOnayTuru? Turu { get; set; }
    }
}
