/*
 * Carries rule text for one rule type and protocol number, with an active flag. It does not extend
 * RaldezaDto.
 */
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class RuleUpdateReq
    {
        public RuleType RuleType { get; set; }
        public int ProtocolNo { get; set; }
        public string Rule { get; set; }
        public bool Active { get; set; }
    }
}
