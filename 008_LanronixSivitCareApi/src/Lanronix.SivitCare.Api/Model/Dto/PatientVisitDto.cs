/*
 * Carries one patient visit as shown to clients: department, doctors, nurse, bed and room, payer
 * and policy, diagnoses, complaint, decision and discharge state. Most links come as a display
 * string paired with an id. Each half of a pair is set on its own.
 */
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto
{
    public class PatientVisitDto : RaldezaDto
    {
        public int VisitId { get; set; }
        public int PatientId { get; set; }
        public int DepartmentId { get; set; }
        public string Department { get; set; }
        public string Doctor { get; set; }
        /// <summary>
        /// Doctor and ResponsibleDoctor are separate fields, each with its own optional id, so they
        /// can name different people.
        /// </summary>
        public int? DoctorId { get; set; }
        public string ResponsibleDoctor { get; set; }
        public int? ResponsibleDoctorId { get; set; }
        public DateTime RecordDate { get; set; }
        public DateTime? AdmissionDate { get; set; }
        public string ProtocolNo { get; set; }
        /// <summary>
        /// Diagnosis is not initialised here, so it can be null as well as empty.
        /// </summary>
        public List<DiagnosisDto> Diagnosis { get; set; }
        public PreRegisterFileType? FileType { get; set; }
        public string RoomBed { get; set; }
        public int? BedId { get; set; }
        public string RoomNo { get; set; }
        public bool IsAccepted { get; set; }
        public string Nurse { get; set; }
        public int? NurseId { get; set; }
        public int? PayerId { get; set; }
        public string Payer { get; set; }
        public int? PolicyId { get; set; }
        public string Policy { get; set; }
        /// <summary>
        /// DischargeStatus and DischargeDate are both nullable and set independently.
        /// </summary>
        public DischargeStatus? DischargeStatus { get; set; }
        public DateTime? DischargeDate { get; set; }
        public string Complaint { get; set; } // Başvuru Şikayeti
        public string Decision { get; set; }

    }
}
