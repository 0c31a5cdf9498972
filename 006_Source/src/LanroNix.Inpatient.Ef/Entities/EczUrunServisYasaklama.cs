/*
 * Entity row pairing optional StokKodu and UrunKodu ints with IslemTarihi and IslemYapan; every
 * field except Id is nullable.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace LanroNix.Inpatient.Ef.Entities
{
    public class EczUrunServisYasaklama : RaldezaEntity, IRaldezaIntId
    {
        public DateTime? IslemTarihi { get; set; }

        public int? IslemYapan { get; set; }

        public int Id { get; set; }

        public int? StokKodu { get; set; }

        public int? UrunKodu { get; set; }
    }
}
