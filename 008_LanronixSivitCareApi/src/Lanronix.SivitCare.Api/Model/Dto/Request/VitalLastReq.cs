/*
 * Lists vital definition types for one registration.
 */
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class VitalLastReq
    {
        public int PreRegisterId { get; set; }
        public List<VitalDefType> VitalTypes { get; set; }
    }
}
