/*
 * Active-ingredient allergy record in which every field, Id included, is nullable. A partly filled
 * row therefore binds without defaults being invented. Code and name are strings, and the rest are
 * ints and one timestamp.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class ActiveIngredientAllergyRes : RaldezaDto
    {
        public DateTime? IslemTarihi { get; set; }
        public string EtkinMaddeKodu { get; set; }
        public string EtkinMaddeAdi { get; set; }
        public int? KimlikNo { get; set; }
        public int? Doktor { get; set; }
        public string Aciklama { get; set; }
        public int? Belirtiler { get; set; }
        public int? IslemYapan { get; set; }
        public int? OturumKodu { get; set; }
        public int? Id { get; set; }
    }
}
