/*
 * Admits a pre-registered patient to a room under a sub-department, doctor and nurse, with
 * complaint, history, blood group, care level and an optional estimated day count.
 */
using System.ComponentModel.DataAnnotations;
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class PatientAdmissionReq : RaldezaDto
    {
        public int PreRegisterId { get; set; }
        public int RoomId { get; set; }
        public int SubDepartmentId { get; set; }
        public int DoctorId { get; set; }
        public int NurseId { get; set; }
        public string Complaint { get; set; }
        public string History { get; set; }
        /// <summary>
        /// The only nullable number here; all the other ints bind as 0 when omitted.
        /// </summary>
        public int? EstimatedDay { get; set; }
        public int BloodGroupCode { get; set; }
        public int CareLevel { get; set; }

    }
}
