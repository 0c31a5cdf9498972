/*
 * Catheter care checklist for a pre-registration at a date, covering hand hygiene, disinfection
 * and dressing items.
 */
using LanroNix.Model.Dto.Abstractions;
using System;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class NpSkiKdeReq : RaldezaDto
    {
        public DateTime Date { get; set; }
        public int PreRegisterId { get; set; }
        /// <summary>
        /// Non-nullable, unlike every other item here and unlike the same field in NpKiIyeReq, so
        /// an omitted value binds as false.
        /// </summary>
        public bool DailyEvaluation { get; set; }
        /// <summary>
        /// The remaining items are bool?, which keeps an unanswered item (null) distinct from
        /// false.
        /// </summary>
        public bool? HandHygieneBeforeCatheter { get; set; }
        public bool? HandHygieneAfterCatheter { get; set; }
        public bool? IsDisinfection { get; set; }
        public bool? IsDisinfectionWaitedToDry { get; set; }
        public bool? DressingChange { get; set; }
        public bool? DressingChangeAseptic { get; set; }
        public bool? DressingChangeAsepticAlcohol { get; set; }
        public bool? AsepticSolutionWaitedToDry { get; set; }
        public bool? SetsChangedStandardized { get; set; }

    }
}
