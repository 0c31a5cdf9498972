/*
 * Holds one record with a nullable DigitalArchiveCategory Kategori and text Silindi and YatPol
 * values beside the int Id.
 */
#nullable disable

using System;
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Ef.Entities
{
    public class Belgeler : RaldezaEntity, IRaldezaIntId
    {
        public int Id { get; set; }
        public int? KimlikNo { get; set; }
        public DigitalArchiveCategory? Kategori { get; set; }
        public string Aciklama { get; set; }
        public string Silindi { get; set; }
        public DateTime? IslemTarihi { get; set; }
        /// <summary>
        /// IslemYapan is non-nullable here, unlike most of the entities, so an unset instance holds
        /// 0.
        /// </summary>
        public int IslemYapan { get; set; }
        public int? ProtokolNo { get; set; }
        public string YatPol { get; set; }
    }
}
