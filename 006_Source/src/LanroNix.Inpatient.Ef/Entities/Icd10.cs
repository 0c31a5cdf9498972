/*
 * Entity row holding a Kod string and its Aciklama text under an int Id.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace LanroNix.Inpatient.Ef.Entities
{
    public class Icd10 : RaldezaEntity, IRaldezaIntId
    {
        public string Aciklama { get; set; }

        public string Kod { get; set; }

        public int Id { get; set; }
    }
}
