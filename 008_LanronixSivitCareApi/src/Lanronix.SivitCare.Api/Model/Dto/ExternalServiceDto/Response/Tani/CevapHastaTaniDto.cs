/*
 * Response listing the entries added for a request, as HastaTaniEklenenDto items, along with the
 * BaseCevapDto result fields.
 */
using Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Response.Hizmet;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Response.Tani
{
    public class CevapHastaTaniDto : BaseCevapDto
    {
        public CevapHastaTaniDto()
        {
            // Tanilar starts as an empty list, so a response with no entries carries an empty list
            // rather than null.
            Tanilar = new List<HastaTaniEklenenDto>();
        }

        [DataMember]
        public List<HastaTaniEklenenDto> Tanilar { get; set; }
    }
}
