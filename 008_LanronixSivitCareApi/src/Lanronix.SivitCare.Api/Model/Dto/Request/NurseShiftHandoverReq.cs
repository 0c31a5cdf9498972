/*
 * Shift handover entry holding PolserAlt as an int, TeslimEden as a decimal, a note string, an
 * optional date and a bool flag.
 */
using LanroNix.Model.Dto.Abstractions;
using System;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class NurseShiftHandoverReq : RaldezaDto
    {
        public int PolserAlt { get; set; }
        public decimal TeslimEden { get; set; }
        public string TeslimEdenNot { get; set; }
        public DateTime? TeslimEtmeTarihi { get; set; }
        public bool Ameliyathane { get; set; }
    }
}
