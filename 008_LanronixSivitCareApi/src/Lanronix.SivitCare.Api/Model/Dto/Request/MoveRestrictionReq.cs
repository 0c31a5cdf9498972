/*
 * Movement restriction record for a pre-registration: the chosen areas, method, equipment and
 * control checks, plus nurse, note and range strings.
 */
using Lanronix.SivitCare.Ef.Entities.Enums.Restriction;
using LanroNix.Model.Dto.Abstractions;
using System;
using System.Collections.Generic;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class MoveRestrictionReq : RaldezaDto
    {
        public int PreRegisterId { get; set; }
        public DateTime Date { get; set; }
        /// <summary>
        /// Each multi-choice field is a list of enum values that stays null, not empty, when
        /// omitted from the body.
        /// </summary>
        public List<RestrictionArea> RestrictionArea { get; set; }
        /// <summary>
        /// The one single-choice field; because it is non-nullable, it binds as the enum's zero
        /// value when omitted.
        /// </summary>
        public RestrictionMethod RestrictionMethod { get; set; }
        public List<RestrictionEquipment> Equipment { get; set; }
        public List<RestrictionAreaControl> RestrictionAreaControl { get; set; }
        public List<PhysicalControl> PhysicalControl { get; set; }
        public List<PsychologicalControl> PsychologicalControl { get; set; }
        public string Nurse { get; set; }
        public string Note { get; set; }
        /// <summary>
        /// ControlRange and MobilizationRange are free strings, not numbers.
        /// </summary>
        public string ControlRange { get; set; }
        public string MobilizationRange { get; set; }
    }
}
