/*
 * Stores one scoring row with six nullable decimal ratings, their free-text notes, a total Skor
 * and audit columns. Values arrive through NipsDto: MapFromDto builds a new row and UpdateFromDto
 * overwrites an existing one. Both copy the same twelve fields, and each int widens to decimal
 * exactly, so a DTO Skor of 7 becomes 7m.
 */
using System.ComponentModel.DataAnnotations;
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

    public class NipsYenidoganAgriSkalasi:RaldezaEntity,IRaldezaIntId
    {
        public int Id { get; set; }
        /// <summary>
        /// UstSiraNo is an int, so it always has a value and reads 0 until set; MapFromDto leaves
        /// it at 0.
        /// </summary>
        [Required]
        public int UstSiraNo { get; set; }
        /// <summary>
        /// MapFromDto fixes Tur at -1, and UpdateFromDto leaves it as stored.
        /// </summary>
        [Required]
        public decimal Tur { get; set; }
        public decimal? YuzIfadesi { get; set; }
        public decimal? Aglama { get; set; }
        public decimal? SolunumSekli { get; set; }
        public decimal? Kollar { get; set; }
        public decimal? Bacaklar { get; set; }
        public decimal? UyanikHali { get; set; }
        /// <summary>
        /// Nothing here shortens the notes copied from the DTO, so a note over 100 characters
        /// passes through both mapping methods unchanged and meets this limit only at validation or
        /// the database.
        /// </summary>
        [MaxLength(100)]
        public string? YuzIfadesiDiger { get; set; }
        [MaxLength(100)]
        public string? AglamaDiger { get; set; }
        [MaxLength(100)]
        public string? SolunumSekliDiger { get; set; }
        [MaxLength(100)]
        public string? KollarDiger { get; set; }
        [MaxLength(100)]
        public string? BacaklarDiger { get; set; }
        [MaxLength(100)]
        public string? UyanikHaliDiger { get; set; }
        public decimal? IslemYapan { get; set; }
        public DateTime? IslemTarihi { get; set; }
        public decimal? OturumKodu { get; set; }
        public decimal? Skor { get; set; }
        public decimal? KrmdinsOturumId { get; set; }

        public DateTime? KrmdinsDate { get; set; }

        public decimal? RaldezaLastupOturumId { get; set; }

        public DateTime? RaldezaLastUpdate { get; set; }

        public decimal? RaldezaVersiyon { get; set; }

        /// <summary>
        /// Returns a row with Id and UstSiraNo at 0, Tur at -1 and all audit fields null.
        /// AglamaDiger stays null because the DTO has no matching note for Aglama.
        /// </summary>
        public static NipsYenidoganAgriSkalasi MapFromDto(NipsDto dto)
        {
            return new NipsYenidoganAgriSkalasi()
            {
                YuzIfadesi = dto.YuzIfadesi,
                Bacaklar = dto.Bacaklar,
                Kollar = dto.Kollar,
                SolunumSekli = dto.SolunumSekli,
                UyanikHali = dto.UyaniklikHali,
                Aglama = dto.Aglama,
                Skor = dto.Skor,
                YuzIfadesiDiger = dto.YuzIfadesiYorum,
                BacaklarDiger = dto.BacaklarYorum,
                KollarDiger = dto.KollarYorum,
                SolunumSekliDiger = dto.SolunumSekliYorum,
                UyanikHaliDiger = dto.UyaniklikHaliYorum,
                Tur = -1
            };
        }

        /// <summary>
        /// Leaves Id, UstSiraNo, Tur, AglamaDiger and every audit field untouched, so those keep
        /// their stored values after the update.
        /// </summary>
        public void UpdateFromDto(NipsDto dto)
        {
            YuzIfadesi = dto.YuzIfadesi;
            Bacaklar = dto.Bacaklar;
            Kollar = dto.Kollar;
            SolunumSekli = dto.SolunumSekli;
            UyanikHali = dto.UyaniklikHali;
            Aglama = dto.Aglama;
            Skor = dto.Skor;
            YuzIfadesiDiger = dto.YuzIfadesiYorum;
            BacaklarDiger = dto.BacaklarYorum;
            KollarDiger = dto.KollarYorum;
            SolunumSekliDiger = dto.SolunumSekliYorum;
            UyanikHaliDiger = dto.UyaniklikHaliYorum;
        }
    }
