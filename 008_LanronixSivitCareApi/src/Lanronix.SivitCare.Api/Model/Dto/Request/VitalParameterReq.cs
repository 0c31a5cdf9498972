/*
 * Adds a vital type to the protocol number and two dates inherited from VitalParameterFavoriteReq.
 */
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class VitalParameterReq : VitalParameterFavoriteReq
    {
        public VitalType VitalType { get; set; }
    }
}
