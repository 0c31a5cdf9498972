/*
 * Short checklist for a pre-registration at a date; each of its four items is a bool? that binds
 * as null when not sent.
 */
using LanroNix.Model.Dto.Abstractions;
using System;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class NpKiIyeReq : RaldezaDto
    {
        public DateTime Date { get; set; }
        public int PreRegisterId { get; set; }
        public bool? DailyEvaluation { get; set; }
        public bool? CheckIntegrity { get; set; }
        public bool? BladderLevel { get; set; }
        public bool? NotContactWithTheGround { get; set; }
    }
}
