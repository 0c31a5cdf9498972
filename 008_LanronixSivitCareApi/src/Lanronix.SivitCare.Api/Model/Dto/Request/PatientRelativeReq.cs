/*
 * Relative contact record for a registration, with consent, phone, citizen and passport ids,
 * message, status and dialysis flag.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class PatientRelativeReq : RaldezaDto
    {
        public int PreRegisterId { get; set; }
        public bool IsConsent { get; set; }
        public string Gsm { get; set; }
        public string CitizenId { get; set; }
        /// <summary>
        /// OnamAlanPersonel and BilgilendirmeYapanDoktor are non-nullable int ids, so an omitted
        /// value arrives as 0.
        /// </summary>
        public int OnamAlanPersonel { get; set; }
        public int BilgilendirmeYapanDoktor { get; set; }
        public string Message { get; set; }
        public string PassportNo { get; set; }
        public int GeneralStatus { get; set; }
        public bool IsDialysis { get; set; }
    }
}
