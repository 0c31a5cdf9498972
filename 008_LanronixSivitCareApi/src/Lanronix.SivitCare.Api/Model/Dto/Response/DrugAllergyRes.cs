/*
 * Drug allergy record keyed by BarkodNo and IlacAdi. Every field, Id included, is nullable, so
 * partly filled rows bind without invented defaults.
 */
using LanroNix.Model.Dto.Abstractions;
using System;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class DrugAllergyRes : RaldezaDto
    {
        public int? Id { get; set; }
        public DateTime? IslemTarihi { get; set; }
        public string BarkodNo { get; set; }
        public string IlacAdi { get; set; }
        public int? KimlikNo { get; set; }
        public int? Doktor { get; set; }
        public string Aciklama { get; set; }
        public int? Belirtiler { get; set; }
        public int? IslemYapan { get; set; }
        public int? OturumKodu { get; set; }
    }
}
