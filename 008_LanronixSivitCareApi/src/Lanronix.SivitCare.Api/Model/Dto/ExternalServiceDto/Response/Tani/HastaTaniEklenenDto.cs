/*
 * One entry in CevapHastaTaniDto.Tanilar with Icd10Id, TaniKodu, TaniAdi and TaniOntaniId.
 * Deriving from BaseCevapDto gives each entry its own Islem, starting true, and its own error and
 * warning fields.
 */
using Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Response.Hizmet;

namespace Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Response.Tani
{
    public class HastaTaniEklenenDto : BaseCevapDto
    {
        public decimal Icd10Id { get; set; }
        public string TaniKodu { get; set; }
        public string TaniAdi { get; set; }
        public decimal TaniOntaniId { get; set; }
    }
}
