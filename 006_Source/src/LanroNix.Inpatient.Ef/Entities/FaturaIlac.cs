/*
 * Entity row keyed by a string Id and implementing IRaldezaStrId, unlike the int-keyed entities
 * beside it.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace LanroNix.Inpatient.Ef.Entities
{
    public class FaturaIlac : RaldezaEntity, IRaldezaStrId
    {
        public string Id { get; set; }

        public string IlacAdi { get; set; }

        /// <summary>
        /// KarekodAktif is int?, while HasAktifPasif is text.
        /// </summary>
        public int? KarekodAktif { get; set; }

        public string HasAktifPasif { get; set; }
    }
}
