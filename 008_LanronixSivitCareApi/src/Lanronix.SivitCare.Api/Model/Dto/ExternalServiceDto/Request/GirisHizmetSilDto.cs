/*
 * Identifies one item by YuklenenId and carries nine Boolean flags: OdemeYapilsadaTaahhutSil and
 * eight Siliniyor flags. No constructor is declared, so every flag is false unless sent.
 */
using System;

namespace Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Request
{
    public class GirisHizmetSilDto
    {
        /// <summary>
        /// A Decimal rather than a nullable id, so an omitted YuklenenId arrives as 0.
        /// </summary>
        public Decimal YuklenenId { get; set; }
        public Boolean OdemeYapilsadaTaahhutSil { get; set; }
        public Boolean KonsulteBilgiSiliniyor { get; set; }
        public Boolean DisUygulamadanSiliniyor { get; set; }
        public Boolean DisProtezdenSiliniyor { get; set; }
        public Boolean AmeliyathanedenSiliniyor { get; set; }
        public Boolean SevkFormundanSiliniyor { get; set; }
        public Boolean DonurIstemdenSiliniyor { get; set; }
        public Boolean RefakatFormundanSiliniyor { get; set; }
        public Boolean EczanedenSiliniyor { get; set; }
    }
}
