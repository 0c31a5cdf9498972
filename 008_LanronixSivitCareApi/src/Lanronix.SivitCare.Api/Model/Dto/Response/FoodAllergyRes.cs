/*
 * Food allergy record keyed by KimlikNo. BesinTuru and BesinId are each paired with a display
 * name, alongside the transacting user, session and date.
 */
using System;
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class FoodAllergyRes : RaldezaDto
    {
        /// <summary>
        /// Id is nullable here, unlike the int Ids on most other responses.
        /// </summary>
        public int? Id { get; set; }
        public int KimlikNo { get; set; }
        public int BesinTuru { get; set; }
        public string BesinTuruAdi { get; set; }
        public int BesinId { get; set; }
        public string BesinAdi { get; set; }
        public int? DoktroKodu { get; set; }
        public string IslemYapanIsmi { get; set; }
        public int? IslemYapan { get; set; }
        public int? OturumKodu { get; set; }
        public DateTime? IslemTarihi { get; set; }

    }
}
