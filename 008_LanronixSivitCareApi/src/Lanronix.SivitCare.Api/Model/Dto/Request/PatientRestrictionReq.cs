/*
 * Describes a restriction for a registration: its type, the deciding doctor, the method, and lists
 * of precautions, areas, reasons and removal criteria, with an optional removal date and note.
 */
using LanroNix.Model.Dto.Abstractions;
using Lanronix.SivitCare.Ef.Entities.Enums;
using Lanronix.SivitCare.Ef.Entities.Enums.Restriction;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class PatientRestrictionReq : RaldezaDto
    {
        public int PreRegisterId { get; set; }
        public RestrictionType RestrictionType { get; set; }
        public int DoctorWhoDecides { get; set; }
        /// <summary>
        /// The enum lists allow several values per category, and an empty list is not the same as
        /// null to code that checks them.
        /// </summary>
        public List<RestrictionPrecautionsTaken> PrecautionsTaken { get; set; }
        public RestrictionMethod RestrictionMethod { get; set; }
        public List<RestrictionArea> RestrictionArea { get; set; }
        public List<RestrictionReason> Reason { get; set; }
        public List<RestrictionRemovalCriteria> RemovalCriteria { get; set; }
        /// <summary>
        /// Nullable, so a restriction can be sent without a removal date.
        /// </summary>
        public DateTime? RemovalDate { get; set; }
        public string RemovalNote { get; set; }
    }
}
