/*
 * Carries a set of service entries for one registration.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class PatientServiceAddingReq : RaldezaDto
    {
        public int PreRegisterId { get; set; }

        /// <summary>
        /// Typed as IEnumerable, so it can be enumerated but offers no indexer or Count property.
        /// </summary>
        public IEnumerable<PatientServiceAddingDto> Services { get; set; }
    }
}
