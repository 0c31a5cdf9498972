/*
 * Entity row of three strings, Ilac, Besin and Etkilesim, under an int Id;
 * EczUrunKayit.BesinEtkilesimNo is an int? that can be compared with this Id.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace LanroNix.Inpatient.Ef.Entities
{
    public class IlacBesinEtkilesim : RaldezaEntity, IRaldezaIntId
    {
        public string Besin { get; set; }

        public string Etkilesim { get; set; }

        public string Ilac { get; set; }

        public int Id { get; set; }
    }
}
