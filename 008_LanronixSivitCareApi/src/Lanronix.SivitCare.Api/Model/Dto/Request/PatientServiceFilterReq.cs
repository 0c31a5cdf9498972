/*
 * Paged service search that takes the PageNumber and PageSize defaults from its base and adds a
 * search key, protocol number, service type and YatPol.
 */
using Lanronix.SivitCare.Api.Model.Dto.FilterDto;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class PatientServiceFilterReq: QueryStringFilterDto
    {
        public string SearchKey { get; set; }
        /// <summary>
        /// Non-nullable, so an omitted protocol number arrives as 0.
        /// </summary>
        public int ProtocolNo { get; set; }
        public PatientServiceType Type { get; set; }
        public string YatPol { get; set; }

    }
}
