/*
 * Response holding a list of HizmetIlacEklenenDto results and a list of description strings. The
 * empty constructor initialises neither list, so both are null until set.
 */
using System.Collections.Generic;

namespace Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Response.Hizmet
{
    public class CevapHizmetIslemeDto : BaseCevapDto
    {
        public List<HizmetIlacEklenenDto> CevapHizmetIlaclar { get; set; }
        public bool GunuBirlikEpikrizFormuAc { get; set; }
        public List<string> EklenmeyenHizmetAciklamalari { get; set; }
        public CevapHizmetIslemeDto() { }
    }
}
