/*
 * Rule record with its enum type, a separately set display name for that type, the rule text and
 * an active flag.
 */
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto
{
    public class RuleDto : RaldezaDto
    {
        public int Id { get; set; }
        public RuleType RuleType { get; set; }
        public string RuleTypeName { get; set; }
        public string Rule { get; set; }
        public bool Active { get; set; }
    }
}
