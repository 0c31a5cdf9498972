/*
 * Entity row pairing two non-nullable ints, TaniSiraNo and UrunSiraNo; an unset one reads as 0,
 * not null.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace LanroNix.Inpatient.Ef.Entities
{
    public class EczUrunIcd10 : RaldezaEntity, IRaldezaIntId
    {
        public int Id { get; set; }

        public int TaniSiraNo { get; set; }

        public int UrunSiraNo { get; set; }
    }
}
