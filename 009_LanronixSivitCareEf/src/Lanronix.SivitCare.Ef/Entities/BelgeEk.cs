/*
 * Holds one file record that can carry the content as bytes in Belge and also path values in
 * FilePath and FileFullPath; nothing here requires either form to be present. Most descriptive
 * values are nullable, but the Raldeza-prefixed values and the File values are plain types that
 * start as 0, DateTime.MinValue or null.
 */
#nullable disable

using System;
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Ef.Entities
{
    public class BelgeEk : RaldezaEntity, IRaldezaIntId
    {
        public int Id { get; set; }
        /// <summary>
        /// BelgeNo is a non-nullable decimal, so an unset instance holds 0.
        /// </summary>
        public decimal BelgeNo { get; set; }
        public string BelgeAdi { get; set; }
        public int? Yil { get; set; }
        public DigitalArchiveFileType? DosyaTuru { get; set; }
        public string DosyaUzanti { get; set; }
        public byte[] Belge { get; set; }
        public string Tarayici { get; set; }
        public int? Dpi { get; set; }
        public int? Renk { get; set; }
        public DateTime? KayitTarihi { get; set; }
        /// <summary>
        /// Silindi is text rather than a bool, so any test on it is a string comparison.
        /// </summary>
        public string Silindi { get; set; }
        public int? IslemYapan { get; set; }
        public string Yol { get; set; }
        public int? OturumKodu { get; set; }
        public int? BelgeSiralama { get; set; }
        public string Bid { get; set; }
        public int? WebTaramaTur { get; set; }
        /// <summary>
        /// RaldezaInsoturumId through RaldezaVersiyon are non-nullable, so an instance created
        /// without them holds 0 and DateTime.MinValue.
        /// </summary>
        public int RaldezaInsoturumId { get; set; }
        public DateTime RaldezaInsdate { get; set; }
        public int RaldezaLastupoturumId { get; set; }
        public DateTime RaldezaLastupdate { get; set; }
        public int RaldezaVersiyon { get; set; }
        public int MedulaEvrekTur { get; set; }
        public string FilePath { get; set; }
        public string FileFullPath { get; set; }
        /// <summary>
        /// As an int, FileSize cannot hold a value above int.MaxValue, which is 2,147,483,647.
        /// </summary>
        public int FileSize { get; set; }
        public string FilePasswordSalt { get; set; }
        public int FileCategory { get; set; }
    }
}
