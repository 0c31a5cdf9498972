/*
 * Entity row holding EsdegeriniVer and OnayliBitis strings with a required int SabitKurumId that
 * reads as 0 when unset.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace LanroNix.Inpatient.Ef.Entities
{
    public class EczUrunKayitAyar : RaldezaEntity, IRaldezaIntId
    {
        public string EsdegeriniVer { get; set; }

        public string OnayliBitis { get; set; }

        public int SabitKurumId { get; set; }

        public int Id { get; set; }
    }
}
