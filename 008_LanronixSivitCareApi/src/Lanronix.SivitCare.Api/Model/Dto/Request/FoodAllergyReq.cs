/*
 * Food allergy input; unlike in DrugAllergyReq, KimlikNo is non-nullable here and binds as 0 when
 * omitted.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class FoodAllergyReq : RaldezaDto
    {
        public int? Id { get; set; }
        public int KimlikNo { get; set; }
        public int BesinTuru { get; set; }
        public int BesinId { get; set; }
        public int? DoktroKodu { get; set; }
    }

}
