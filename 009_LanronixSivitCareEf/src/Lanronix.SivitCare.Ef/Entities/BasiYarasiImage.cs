/*
 * Holds one stored image as a byte array with its TakipId, KayitTarihi and KayitEden, so a loaded
 * instance keeps the full image content in memory.
 */
using System;
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities
{
    public class BasiYarasiImage : RaldezaEntity, IRaldezaIntId
    {
        public int TakipId { get; set; }
        public byte[] Resim { get; set; }
        public string Aciklama { get; set; }
        public DateTime KayitTarihi { get; set; }
        public int KayitEden { get; set; }
         public int Id { get; set; }
    }
}
