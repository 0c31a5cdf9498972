/*
 * Rule-check response holding the Items list, a Hash string, the KuralBilgi rule set and a
 * CevapHizmetFiyatBilgiDto as MuadilBilgi. HizmetIlacEklemeDto embeds this type.
 */
using System.Collections.Generic;

namespace Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Response.Hizmet
{
    public class CevapHizmetIslemeKuralKontrolDto : BaseCevapDto
    {
        public List<CevapHizmetIslemeKuralItemDto> Items { get; set; }
        public string Hash { get; set; }
        public KuralBilgi KuralBilgi { get; set; }
        public CevapHizmetFiyatBilgiDto MuadilBilgi { get; set; }
    }
}
