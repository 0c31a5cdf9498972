/*
 * One entry in CevapHizmetIslemeKuralKontrolDto.Items. It identifies a service by id, code and
 * name, and carries two behaviour enums, Kural and Text strings, and a Boolean Cevap.
 */
using Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Response.Hizmet
{
    public class CevapHizmetIslemeKuralItemDto
    {
        public decimal HizmetId { get; set; }
        public string HizmetKodu { get; set; }
        public string HizmetAdi { get; set; }
        /// <summary>
        /// HizmetDsPuan is an int here, while the DsPuan fields elsewhere are Decimal, so any
        /// fractional part is lost when copying between them.
        /// </summary>
        public int HizmetDsPuan { get; set; }
        public KuralKontrolDavranisTipi DavranisTipi { get; set; }
        public KuralKontrolDsDavranisTipi DsDavranisTipi { get; set; }
        public string Kural { get; set; }
        public string Text { get; set; }
        public bool Cevap { get; set; }
    }
}
