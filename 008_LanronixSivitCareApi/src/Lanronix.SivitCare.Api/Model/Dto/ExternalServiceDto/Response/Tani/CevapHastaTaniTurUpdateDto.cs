/*
 * Response that adds no fields to BaseCevapDto. Through the base constructor, Islem starts true.
 */
using Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Response.Hizmet;

namespace Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Response.Tani
{
    public class CevapHastaTaniTurUpdateDto : BaseCevapDto
    {
        public CevapHastaTaniTurUpdateDto()
        {
        }
    }
}
