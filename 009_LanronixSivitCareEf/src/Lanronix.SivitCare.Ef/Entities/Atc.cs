/*
 * Holds one record of four string values and an int? Goster beside the int Id; this class puts no
 * length or format limit on the strings.
 */
#nullable disable

using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities
{
    public class Atc : RaldezaEntity, IRaldezaIntId
    {
        public int Id { get; set; }
        public string AtcAdi { get; set; }
        public string AtcKodu { get; set; }
        public int? Goster { get; set; }
        public string BarkodNo { get; set; }
        public string EtkenMadde { get; set; }
    }
}
