/*
 * Holds one record of nullable values besides the int Id; UstId is a string and KimlikNo a
 * decimal, so matching them against the int? UstId of ApacheScoreSub or the int? KimlikNo of
 * Belgeler needs a conversion.
 */
#nullable disable

using System;
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities
{
    public class AnamnezBilgi : RaldezaEntity, IRaldezaIntId
    {
        public int Id { get; set; }
        public string UstId { get; set; }
        public decimal? KimlikNo { get; set; }
        public int? DoktorId { get; set; }
        public DateTime? IslemTarihi { get; set; }
        public int? IslemYapan { get; set; }
        public int? OturumKodu { get; set; }
        public DateTime? SilmeTarihi { get; set; }
        public int? Silen { get; set; }
    }
}
