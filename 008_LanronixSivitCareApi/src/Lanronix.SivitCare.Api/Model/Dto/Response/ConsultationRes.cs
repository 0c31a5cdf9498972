/*
 * Consultation tied to a patient's pre-registration, with call and arrival times, examination
 * finding and summary, a reason, and the user who recorded it. Two parties, consulting and
 * consulted, are held side by side. Each party has a department and a doctor, each as a display
 * string plus a nullable id.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.Model.Dto.Abstractions;
using LanroNix.Utils.Extensions;
using System;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class ConsultationRes:RaldezaDto
    {
        /// <summary>
        /// Id, PreRegisterId and PatientId are required ints, unlike the optional links further
        /// down.
        /// </summary>
        public int Id { get; set; }
        public int PreRegisterId{ get; set; }
        public int PatientId{ get; set; }
        public string CitizenId { get; set; }
        public string FullName { get; set; }
        /// <summary>
        /// CallDate and ComingDate are both nullable, so a consultation can exist before either
        /// time is set.
        /// </summary>
        public DateTime? CallDate { get; set; }
        public DateTime? ComingDate { get; set; }
        public string ExaminationFinding { get; set; }
        public string ExaminationSummary { get; set; }
        public ConsultationType ? ConsultationType{ get; set; }
        public string ConsultingDoctor { get; set; }
        public int? ConsultingDoctorId { get; set; }
        public string ConsultingDepartment { get; set; }
        public int? ConsultingDepartmentId { get; set; }
        public string ConsultedDepartment { get; set; }
        public int? ConsultedDepartmentId { get; set; }
        public string ConsultedDoctor { get; set; }
        public int? ConsultedDoctorId { get; set; }
        public string Reason { get; set; }
        public int? TransactionUserId { get; set; }
        public string TransactionUser { get; set; }
        public DateTime? TransactionDate { get; set; }
    }
}
