/*
 * Patient restriction record with type, method, deciding doctor and removal data. Four
 * multi-choice fields are held as internal nullable long values and exposed as public enum lists.
 */
using LanroNix.Model.Dto.Abstractions;
using Lanronix.SivitCare.Api.Utils.Extensions;
using Lanronix.SivitCare.Ef.Entities.Enums;
using Lanronix.SivitCare.Ef.Entities.Enums.Restriction;
using System;
using System.Collections.Generic;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class PatientRestrictionRes: RaldezaDto
    {
        public int Id { get; set; }
        public string User { get; set; }
        public DateTime Date { get; set; }
        public int PreRegisterId { get; set; }
        public RestrictionType? RestrictionType { get; set; }
        public int? DoctorWhoDecides { get; set; }
        public string DoctorNameWhoDecides { get; set; }
        public RestrictionMethod? RestrictionMethod { get; set; }   
        public DateTime? RemovalDate { get; set; }
        public string RemovalNote { get; set; }
        /// <summary>
        /// These raw values are internal, so only code in this assembly can set them. Default
        /// serializer settings, which read public members only, leave them out, and clients see
        /// just the lists.
        /// </summary>
        internal long? PrecautionsTakenValue { get; set; }
        internal long? RemovalCriteriaValue { get; set; }
        internal long? ReasonValue { get; set; }
        internal long? RestrictionAreaValue { get; set; }

        /// <summary>
        /// Each list is rebuilt by GetEnumList from its raw value on every read, so a change to a
        /// raw value shows up in the matching list at once.
        /// </summary>
        public List<RestrictionReason> Reason => ReasonValue.GetEnumList<RestrictionReason>();
        public List<RestrictionRemovalCriteria> RemovalCriteria => RemovalCriteriaValue.GetEnumList<RestrictionRemovalCriteria>();
        public List<RestrictionPrecautionsTaken> PrecautionsTaken => PrecautionsTakenValue.GetEnumList<RestrictionPrecautionsTaken>();
        public List<RestrictionArea> RestrictionArea => RestrictionAreaValue.GetEnumList<RestrictionArea>();


    }


}
