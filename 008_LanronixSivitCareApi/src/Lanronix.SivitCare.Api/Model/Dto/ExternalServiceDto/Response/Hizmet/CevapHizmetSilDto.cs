/*
 * Deletion response that adds nothing to BaseCevapDto. Its empty constructor runs the base one, so
 * Islem starts true.
 */
using Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Response.Hizmet
{
    public class CevapHizmetSilDto : BaseCevapDto
    {
        public CevapHizmetSilDto()
        {
        }
    }
}
