/*
 * Holds one record whose first group of values, from IslemTarihi through BelirtininBasladigiTarih,
 * are all non-nullable, followed by optional status text and a set of location codes paired with
 * their names.
 */
#nullable disable

using System;
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities
{
     public class BulasiciHastalik : RaldezaEntity, IRaldezaIntId
    {
        /// <summary>
        /// Because these values are plain types, an instance left unset holds DateTime.MinValue and
        /// 0 rather than null.
        /// </summary>
        public DateTime IslemTarihi { get; set; }
        public int KimlikNo { get; set; }
        public int OnkayitId { get; set; }
        public string YatPol { get; set; }
        public int ProtokolNo { get; set; }
        public int IslemYapan { get; set; }
        public int OturumKodu { get; set; }
        public int Turu { get; set; }
        public DateTime BelirtininBasladigiTarih { get; set; }
        public int? Goster { get; set; }
        public int? VakaTipi { get; set; }
        public string VakaDurumu { get; set; }
        /// <summary>
        /// Onay and VakaDurumu are strings, so their states are compared as text.
        /// </summary>
        public string Onay { get; set; }
        public string BildirimNotu { get; set; }
        public string TaniKodu { get; set; }
        /// <summary>
        /// The location codes are float?, which holds whole numbers exactly only up to 16,777,216;
        /// a code of 16,777,217 would be stored as 16,777,216.
        /// </summary>
        public float? IlKodu { get; set; }
        public string IlAdi { get; set; }
        public float? IlceKodu { get; set; }
        public string IlceAdi { get; set; }
        public float? BucakKodu { get; set; }
        public string BucakAdi { get; set; }
        public float? KoyKodu { get; set; }
        public string KoyAdi { get; set; }
        public float? MahalleKodu { get; set; }
        public string MahalleAdi { get; set; }
        public float? CsbmKodu { get; set; }
        public string CsbmAdi { get; set; }
        public string DisKapiNo { get; set; }
        public string IcKapiNo { get; set; }
        public int Id { get; set; }
    }
}
