/*
 * Holds one record that implements IRaldezaIntId but, unlike the other entities here, does not
 * derive from RaldezaEntity; KimlikNo, BesinTuru and BesinId are non-nullable and start as 0.
 */
#nullable disable

using System;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities
{
    public class BesinAlerji : IRaldezaIntId
    {
        public int Id { get; set; }
        public int KimlikNo { get; set; }
        public int BesinTuru { get; set; }
        public int BesinId { get; set; }
        public int? DoktroKodu { get; set; }
        public int? IslemYapan { get; set; }
        public int? OturumKodu { get; set; }
        public DateTime? IslemTarihi { get; set; }
    }
}
