/*
 * Holds one record with nullable enum-typed Sonuc, OlusmaYeri, Degerlendirme and SkalaTuru. It
 * implements the same three transaction interfaces as AgriTanilama, and like that class it keeps
 * TransactionDate and TransactionByUser non-nullable.
 */
using System;
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using Lanronix.SivitCare.Ef.Entities.Enums;
using Lanronix.SivitCare.Ef.Entities.Interface;

namespace Lanronix.SivitCare.Ef.Entities
{
    public class BasiYarasiTakip : RaldezaEntity, IRaldezaIntId, ITransactionEntity, IUserTransactionEntity, IDateTransactionEntity
    {
        public int? OturumKodu { get; set; }
        public int? OnkayitId { get; set; }
        public int? KimlikNo { get; set; }
        public int? Bolge { get; set; }
        public int? Evresi { get; set; }
        public DateTime? BitisTarihi { get; set; }
        public PressureSoresResult? Sonuc { get; set; }
        public int? RiskSkoru { get; set; }
        public int? ProtokolNo { get; set; }
        public DateTime? SonucTarihi { get; set; }
        public PressureSoresPlaceOfRegion? OlusmaYeri { get; set; }
        public PressureSoreEvaluation? Degerlendirme { get; set; }
        public PressureSoresScaleType? SkalaTuru { get; set; }
        /// <summary>
        /// Boyutu is one string here, while BasiYarasiDetay keeps En and Boy as separate decimals,
        /// so moving a value between the two means parsing or formatting it.
        /// </summary>
        public string Boyutu { get; set; }
        public string Aciklama { get; set; }
        public int Id { get; set; }
        /// <summary>
        /// Deleted is an int? rather than a bool, so null, 0 and any other number can all be stored
        /// in it.
        /// </summary>
        public int? Deleted { get; set; }
        public DateTime TransactionDate { get; set; }
        public int TransactionByUser { get; set; }
    }
}
