/*
 * Per-visit counts of related records, one int per record kind. Each count defaults to zero when
 * not set, which reads the same as a real zero count.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto
{
    public class PatientVisitSummaryDto : RaldezaDto
    {
        public int LabCount { get; set; }
        public int RadCount { get; set; }
        public int PrescriptionCount { get; set; }
        public int SurgicalCount { get; set; }
        public int EpicrisisCount { get; set; }
        public int PhysicianNoteCount { get; set; }
        public int PregnantCount { get; set; }
        public int DocumentCount { get; set; }
    }
}
