/*
 * Carries a list of HastaTaniEklemeDto items with the inherited OnkayitId. The list is not
 * initialised, so it is null if omitted.
 */
using System.Collections.Generic;

namespace Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Request.Tani
{
    public class GirisHastaTaniDto : BaseOnkayitGirisDto
    {
        public List<HastaTaniEklemeDto> Tanilar { get; set; }
    }
}
