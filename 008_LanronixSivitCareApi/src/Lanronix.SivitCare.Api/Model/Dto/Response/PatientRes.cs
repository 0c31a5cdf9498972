/*
 * Patient summary holding identity, doctors, nurse, bed, payer, policy, discharge state and the
 * latest vital readings as text. Three members are worked out on each read from the current clock:
 * HospitalizationDay, Age and AgeStr. Because of this, two reads on different days can return
 * different values for the same record.
 */
using LanroNix.Model.Dto.Abstractions;
using LanroNix.Utils.Extensions;
using System;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class PatientRes : RaldezaDto
    {
        /// <summary>
        /// Id, PrtNo and PreRegisterId are decimal here, while most other responses use int ids.
        /// </summary>
        public decimal Id { get; set; }
        public string CitizenId { get; set; }
        public string Name { get; set; }
        public string SurName { get; set; }
        public DateTime? BirthDate { get; set; }
        public string Gender { get; set; }
        public string Doctor { get; set; }
        public int DoctorId { get; set; }
        public string ResponsibleDoctor { get; set; }
        public int? ResponsibleDoctorId { get; set; }
        public DateTime? RecordDate { get; set; }
        /// <summary>
        /// Adding 1 makes the record day count as a day of stay. With no RecordDate the result is
        /// fixed at 1.
        /// </summary>
        public int HospitalizationDay { get => RecordDate.HasValue ? DateTime.Now.DaysBetween(RecordDate.Value) + 1: 1; }
        /// <summary>
        /// YasHesapla is evaluated against DateTime.Now; a null BirthDate gives 0.
        /// </summary>
        public int Age => BirthDate?.YasHesapla(DateTime.Now) ?? 0;
        /// <summary>
        /// AgeStr stays null when BirthDate is null, unlike Age, which falls back to 0.
        /// </summary>
        public string AgeStr => BirthDate?.IkiTarihArasiYilAyGun(DateTime.Now);
        public decimal PrtNo { get; set; }
        public decimal PreRegisterId { get; set; }
        public string BloodGroup { get; set; }
        public int? BloodGroupCode { get; set; }
        public Ef.Entities.Enums.PreRegisterFileType? FileType { get; set; }
        public string RoomBed { get; set; }
        public int? BedId { get; set; }
        public string RoomNo { get; set; }
        public int? EstimatedDay { get; set; }
        public string Diagnoses { get; set; }
        public bool IsAccepted { get; set; }
        public int? NurseId { get; set; }
        public string Nurse { get; set; }
        public Ef.Entities.Enums.DischargeStatus? DischargeStatus { get; set; }
        /// <summary>
        /// PreprationStatus reuses the DischargeStatus enum type.
        /// </summary>
        public Ef.Entities.Enums.DischargeStatus? PreprationStatus { get; set; }
        public DateTime? DischargeDate { get; set; }
        public int SubDepartmentId { get; set; }
        public string SubDepartmentName { get; set; }
        public DateTime? AdmissionDate { get; set; }
        public int? PayerId { get; set; }
        public string Payer { get; set; }
        public int? PolicyId { get; set; }
        public string Policy { get; set; }
        /// <summary>
        /// The vital readings are strings, so they pass through as stored text with no numeric
        /// parsing here.
        /// </summary>
        public string Hr { get; set; }
        public string Spo2 { get; set; }
        public string Abps { get; set; }
        public string Abpd { get; set; }
        public string Temp { get; set; }
        public string Glucose { get; set; }
        public string YatPol { get; set; }
        public bool? Septic { get; set; }
        public bool? Sepsis { get; set; }
    }
}
