/*
 * Response that adds no fields to BaseCevapDto. The empty constructor runs the base one, so Islem
 * starts true.
 */
using Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Response.Hizmet;

namespace Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Response.Tani
{
    public class CevapHastaTaniAnaUpdateDto : BaseCevapDto
    {
        public CevapHastaTaniAnaUpdateDto()
        {
        }
    }
}
