/*
 * Holds one record of many optional values as settable properties; apart from the int Id, every
 * property is nullable, so each value can be left out independently. Fractional values use
 * decimal? and whole numbers use int?, and that choice fixes the precision each column can hold.
 */
#nullable disable

using System;
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities
{
     public class AntTakip : RaldezaEntity, IRaldezaIntId
    {
        public int Id { get; set; }
        public DateTime? KayitTarihi { get; set; }
        public int? SeansNo { get; set; }
        public decimal? Ates { get; set; }
        public int? Nabiz { get; set; }
        /// <summary>
        /// SistolikKanBasinci and DiastolikKanBasinci are separate nullable ints, and nothing here
        /// requires one to be set when the other is.
        /// </summary>
        public int? SistolikKanBasinci { get; set; }
        public int? DiastolikKanBasinci { get; set; }
        /// <summary>
        /// This value is decimal? here, whereas other entities such as Acil112Talep use an int
        /// OnkayitId, so assigning between them needs an explicit cast.
        /// </summary>
        public decimal? OnkayitSirano { get; set; }
        public int? Solunum { get; set; }
        /// <summary>
        /// IslemYapan is decimal? in this class but int? in most of the others, so a value read
        /// here must be cast before it is stored in one of those.
        /// </summary>
        public decimal? IslemYapan { get; set; }
        public int? OturumKodu { get; set; }
        public decimal? CiltGorunum { get; set; }
        public decimal? Suur { get; set; }
        public int? Idrar { get; set; }
        public int? Diski { get; set; }
        public string Aciklama { get; set; }
        public int? Diren { get; set; }
        public decimal? Kansekeri { get; set; }
        public int? AgriTakibi { get; set; }
        public int? OrderUygulamaSirano { get; set; }
        public decimal? Spo2 { get; set; }
        public int? Katater { get; set; }
        public int? RuhsalDurum { get; set; }
        public int? Noroloji { get; set; }
        public int? Emosyonel { get; set; }
        public decimal? Peep { get; set; }
        public int? Uygulamalar { get; set; }
        public int? AtesOlcumYeri { get; set; }
        public int? OksijenTedavi { get; set; }
        public decimal? O2Lt { get; set; }
        public decimal? Dilatasyon { get; set; }
        public decimal? Efesman { get; set; }
        public decimal? Poche { get; set; }
        public decimal? Cks { get; set; }
    }
}
