/*
 * Holds one record whose Deger is kept as text beside int? Tur and UstId, so any numeric use of
 * Deger needs parsing by the caller.
 */
#nullable disable

using System;
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities
{
    public class ApacheScoreSub : RaldezaEntity, IRaldezaIntId
    {
        public int Id { get; set; }
        public int? UstId { get; set; }
        public DateTime? KayitTarihi { get; set; }
        public int? KayitEden { get; set; }
        public string Deger { get; set; }
        public int? Tur { get; set; }
    }
}
