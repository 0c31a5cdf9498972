/*
 * Care-level question whose Code is a CareLevelRuleType enum value rather than a string, paired
 * with its id and description.
 */
using Lanronix.SivitCare.Api.Model.Enums;
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.Model.Dto.Abstractions;
using LanroNix.Utils.Extensions;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class CareLevelQuestionRes : RaldezaDto
    {
        public int Id { get; set; }
        public CareLevelRuleType Code { get; set; }
        public string Description { get; set; }
    }
}
