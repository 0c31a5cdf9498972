/*
 * Referral request keyed by OnkayitId, covering date, air and doctor flags, place, reasons,
 * branch, treatment type, companion and vehicle. Several int code fields and Aciklama carry a
 * LocalizerAttribute key, and the other fields have none.
 */
using Lanronix.SivitCare.Ef.Entities.Attribute;
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class ReferredReq : RaldezaDto
    {
        public int OnkayitId { get; set; }
        public DateTime SevkTarihi { get; set; }
        public bool Havayolu { get; set; }
        public bool Doktorlu { get; set; }

        /// <summary>
        /// Each LocalizerAttribute argument is a text key, while the field itself holds an int
        /// code.
        /// </summary>
        [LocalizerAttribute("ReferredPlace")]
        public int SevkYeri { get; set; }

        [LocalizerAttribute("ReferredBy")]
        public int Nakleden { get; set; }

        /// <summary>
        /// Nakleden1 and Nakleden2 are nullable, unlike Nakleden, so they can be left out.
        /// </summary>
        public int? Nakleden1 { get; set; }
        public int? Nakleden2 { get; set; }

        [LocalizerAttribute("ReferredType")]
        public int SevkTuru { get; set; }

        [LocalizerAttribute("ReferredReason")]
        public int MSevkNedeni { get; set; }

        /// <summary>
        /// These three fields are nullable or free text and have no localizer key.
        /// </summary>
        public int? BulunmayanBrans { get; set; }
        public int? BulunmayanCihaz { get; set; }
        public string DigerSevkNedeni { get; set; }

        [LocalizerAttribute("OutOfProvinceReasonReferred")]
        public int TkhkSevkNedeni1 { get; set; }
        /// <summary>
        /// Nullable, unlike TkhkSevkNedeni1 above.
        /// </summary>
        public int? DisSevkNedeni { get; set; }

        [LocalizerAttribute("Explaining")]
        public string Aciklama { get; set; }

        [LocalizerAttribute("ReferredBranch")]
        public int SevkEdilenBrans { get; set; }

        [LocalizerAttribute("TreatmentType")]
        public int MTedaviTipi { get; set; }

        [LocalizerAttribute("CompanionStatus")]
        public int SevkSekli { get; set; }

        public string RefakatNotu { get; set; }
        public string RefakatciAdi { get; set; }

        [LocalizerAttribute("ReferredVehicle")]
        public int MSevkAraci { get; set; }

        /// <summary>
        /// The remaining vehicle, reason and duration fields are nullable or text and carry no
        /// localizer key.
        /// </summary>
        public int? AmbulansTipi { get; set; }
        public string MSevkAraciNedeni { get; set; }
        public int? KurumSevkNedeni { get; set; }
        public int? SevkSuresi { get; set; }
        /// <summary>
        /// A plain bool, so an omitted value arrives as false.
        /// </summary>
        public bool Kilitli { get; set; }
    }
}
