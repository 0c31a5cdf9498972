/*
 * Adds one nutrition history code to a pre-registration.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class NutritionHistoryReq : RaldezaDto
    {
        public int Code { get; set; }
        public int PreRegisterId { get; set; }
    }
}
