/*
 * Entity row with an int Id, text attributes and string flags, plus three float? quantity limits.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace LanroNix.Inpatient.Ef.Entities
{
    public class EczIhaleUrunTanimlari : RaldezaEntity, IRaldezaIntId
    {
        public string AnalizGrubu { get; set; }

        public string DonemselUrun { get; set; }

        public string IhaleHazirliktaHesaplama { get; set; }

        /// <summary>
        /// KritikMiktar, MaksimumMiktar and MinimumMiktar are single-precision floats that keep
        /// about seven significant digits, so 1234567.8 is not stored exactly; no ordering between
        /// the three is enforced in this class.
        /// </summary>
        public float? KritikMiktar { get; set; }

        public float? MaksimumMiktar { get; set; }

        public float? MinimumMiktar { get; set; }

        public string SeviyeRaporundaHesaplama { get; set; }

        public int Id { get; set; }

        public string SutKodu { get; set; }

        public string UrunIhaleAdi { get; set; }

        public int? UrunTuru { get; set; }

    }
}
