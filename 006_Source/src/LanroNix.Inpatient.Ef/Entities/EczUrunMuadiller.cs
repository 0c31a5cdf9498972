/*
 * Entity row with two required ints, Id and MuadilId; an unset MuadilId reads as 0.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace LanroNix.Inpatient.Ef.Entities
{
    public class EczUrunMuadiller : RaldezaEntity, IRaldezaIntId
    {
        public int Id { get; set; }

        public int MuadilId { get; set; }
    }
}
