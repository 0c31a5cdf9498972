/*
 * Response shape for an epicrisis template. It holds free-text section fields, optional doctor,
 * service and display-type links, and a transaction stamp. It implements ITemplateSharedDto on top
 * of the RaldezaDto base.
 */
using LanroNix.Model.Dto.Abstractions;
using System;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class EpicrisisTemplateRes : RaldezaDto, ITemplateSharedDto
    {
        public int Id { get; set; }
        public string TemplateName { get; set; }
        public string Complaints { get; set; }
        public string History { get; set; }
        public string ClinicalFindings { get; set; }
        public string Treatment { get; set; }
        public string Recommendations { get; set; }
        public string TreatmentSideEffects { get; set; }
        public string DiseaseInformation { get; set; }
        public string QualityOfLife { get; set; }
        public string SurgeryNote { get; set; }
        public string MedicalHistory { get; set; }
        public string FamilyHistory { get; set; }
        public string IntensiveCareNote { get; set; }
        /// <summary>
        /// DoctorId, ServiceId and DisplayType are nullable, so a template can be tied to none of
        /// them.
        /// </summary>
        public int? DoctorId { get; set; }
        public int? ServiceId { get; set; }
        public int? DisplayType { get; set; }
        public int? TransactionUserId { get; set; }
        public string TransactionUser { get; set; }
        public DateTime? TransactionDate { get; set; }
        /// <summary>
        /// TemplateFilledContent is kept apart from the section fields; ProgressTemplateRes carries
        /// the same member.
        /// </summary>
        public string TemplateFilledContent { get; set; }
    }
}
