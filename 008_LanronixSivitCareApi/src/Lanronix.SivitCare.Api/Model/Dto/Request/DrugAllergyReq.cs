/*
 * Drug allergy input inheriting RaldezaDto; every numeric field is nullable and binds as null when
 * omitted, while BarkodNo and Aciklama are free strings.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class DrugAllergyReq : RaldezaDto
    {
        public int? Id { get; set; }
        public string BarkodNo { get; set; }
        public int? KimlikNo { get; set; }
        public int? Doktor { get; set; }
        public string Aciklama { get; set; }
        public int? Belirtiler { get; set; }
    }
}
