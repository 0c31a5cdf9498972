/*
 * Stores one record whose scale type and frequency are typed by the PainScaleType and
 * PainFrequency enums and kept nullable, so a record can leave either out. This file does not open
 * with nullable disable, so the project's own nullable setting governs its string properties.
 */
using System;
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using Lanronix.SivitCare.Ef.Entities.Enums.Pain;
using Lanronix.SivitCare.Ef.Entities.Interface;

namespace Lanronix.SivitCare.Ef.Entities
{
     public class AgriTanilama : RaldezaEntity, IRaldezaIntId, ITransactionEntity, IUserTransactionEntity, IDateTransactionEntity
    {
        public DateTime? KayitTarihi { get; set; }
        public int OnkayitId { get; set; }
        public string AgrininYeri { get; set; }
        public long? AgrininOzelligi { get; set; }
        public string AgriyiEtkileyen { get; set; }
        public PainScaleType? SkalaTuru { get; set; }
        public int? Skor { get; set; }
        public int? OturumKodu { get; set; }
        public PainFrequency? AgrininSikligi { get; set; }
        public long? YapilanUygulamalar { get; set; }
        public string Aciklama { get; set; }
        public int Id { get; set; }
        /// <summary>
        /// TransactionByUser and TransactionDate are non-nullable, so an unset instance holds 0 and
        /// DateTime.MinValue rather than null.
        /// </summary>
        public int TransactionByUser { get; set; }
        public DateTime TransactionDate { get; set; }
    }
}
