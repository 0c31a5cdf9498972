/*
 * Entity row with an int Id, a nullable GelirKodu, the strings GrupKodu, KodAra and TetkikIsmi,
 * and an int? Goster.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace LanroNix.Inpatient.Ef.Entities
{
    public class HizmetKalemi : RaldezaEntity, IRaldezaIntId
    {
        public int Id { get; set; }

        public int? GelirKodu { get; set; }

        /// <summary>
        /// GrupKodu is a string, the same type as HizmetGrubu.GrupKodu, so the two compare without
        /// conversion.
        /// </summary>
        public string GrupKodu { get; set; }

        public string KodAra { get; set; }

        public string TetkikIsmi { get; set; }

        public int? Goster { get; set; }
    }
}
