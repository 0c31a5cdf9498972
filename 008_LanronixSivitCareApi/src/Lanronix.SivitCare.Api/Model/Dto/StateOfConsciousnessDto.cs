/*
 * Consciousness assessment for a protocol, with a required StateOfConsciousnessType, a
 * description, and an optional date and user. Type reads as the enum's zero value if omitted.
 */
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto
{
    public class StateOfConsciousnessDto : RaldezaDto
    {
        public int Id { get; set; }
        public int ProtocolNo { get; set; }
        public StateOfConsciousnessType Type { get; set; }
        public string Description { get; set; }
        public DateTime? Date { get; set; }
        public string User { get; set; }
    }
}
