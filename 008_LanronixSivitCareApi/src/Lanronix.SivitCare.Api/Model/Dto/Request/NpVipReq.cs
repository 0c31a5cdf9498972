/*
 * Checklist entry for a pre-registration at a date, with three optional int codes and a required
 * OralCare code.
 */
using LanroNix.Model.Dto.Abstractions;
using System;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class NpVipReq : RaldezaDto
    {
        public DateTime Date { get; set; }
        public int PreRegisterId { get; set; }
        public int? EndotrachealMechanics { get; set; }
        public int? BedHead { get; set; }
        public int? Sedation { get; set; }
        /// <summary>
        /// Non-nullable, so an omitted value binds as 0.
        /// </summary>
        public int OralCare { get; set; }
    }
}
