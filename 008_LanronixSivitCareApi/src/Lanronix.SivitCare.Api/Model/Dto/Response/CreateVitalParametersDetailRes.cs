/*
 * Detail row for one vital or lab parameter reading. It joins the measured value, its definition
 * and limits, the patient and visit, and device and lab metadata. Values and limits are strings,
 * so any numeric comparison needs parsing by whoever reads them.
 */
using LanroNix.Model.Dto.Abstractions;
using System;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class CreateVitalParametersDetailRes : RaldezaDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int DefinitionId { get; set; }
        public DateTime? Time { get; set; }
        /// <summary>
        /// Value, HighLevel and LowLevel are strings rather than numbers, so they can hold
        /// non-numeric results.
        /// </summary>
        public string Value { get; set; }
        public string User { get; set; }
        public int ProtocolNo { get; set; }
        public int PreRegisterId { get; set; }
        public string Description { get; set; }
        public int? Age { get; set; }
        public int? AtcId { get; set; }
        public DateTime? BirthDate { get; set; }
        /// <summary>
        /// Code and VitalDefType are both typed as the VitalDefType enum and are set independently
        /// of each other.
        /// </summary>
        public Lanronix.SivitCare.Ef.Entities.Enums.VitalDefType? Code { get; set; }
        public int? CreatorUser { get; set; }
        public int? DeviceId { get; set; }
        public int? HealthInstitutionCode { get; set; }
        public string HighLevel { get; set; }
        /// <summary>
        /// IdentifyNo, ProtocolNo, PreRegisterId and VitalHistoryId are non-nullable ints and read
        /// as zero when not supplied, unlike most other ids here.
        /// </summary>
        public int IdentifyNo { get; set; }
        public bool? IsLis { get; set; }
        public bool? IsNr { get; set; }
        public string LabCode { get; set; }
        /// <summary>
        /// LabResultFlag is nullable, so a reading may carry no flag at all.
        /// </summary>
        public Lanronix.SivitCare.Ef.Entities.Enums.LabResultFlag? LabResultFlag { get; set; }
        public string LowLevel { get; set; }
        public int? MasterMaterialId { get; set; }
        public int? OrderGroupNo { get; set; }
        public string OtherInstitutionValue { get; set; }
        public int? PlanningId { get; set; }
        public int? ResultType { get; set; }
        public int? Status { get; set; }
        public string TestNo { get; set; }
        public int? UserVisitCode { get; set; }
        public int? VitalDefId { get; set; }
        public Lanronix.SivitCare.Ef.Entities.Enums.VitalDefType? VitalDefType { get; set; }
        public int VitalHistoryId { get; set; }
        public Lanronix.SivitCare.Ef.Entities.Enums.VitalType? VitalType { get; set; }
    }
}
