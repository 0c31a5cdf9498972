/*
 * Entity row with an int Id, a GrupAdi and two code strings.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace LanroNix.Inpatient.Ef.Entities
{
    public class HizmetGrubu : RaldezaEntity, IRaldezaIntId
    {
        public int Id { get; set; }

        public string GrupAdi { get; set; }

        public string GrupKodu { get; set; }

        /// <summary>
        /// UstGrupKodu is a string like GrupKodu, and nothing in this class enforces any relation
        /// between them.
        /// </summary>
        public string UstGrupKodu { get; set; }
    }
}
