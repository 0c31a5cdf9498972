/*
 * One consciousness state entry for a protocol number, with a non-nullable type, a description and
 * an optional date.
 */
using LanroNix.Model.Dto.Abstractions;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class StateOfConsciousnessReq : RaldezaDto
    {
        public int ProtocolNo { get; set; }
        public StateOfConsciousnessType Type { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Nullable, so the date may be omitted.
        /// </summary>
        public DateTime? Date { get; set; }
    }
}
