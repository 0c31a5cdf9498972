/*
 * Request body for adding a service to a patient, naming the service, the doctor, the date and its
 * ServiceType.
 */
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto
{
    public class PatientServiceAddingDto : RaldezaDto
    {
        public int ServiceId { get; set; }
        public int DoctorId { get; set; }
        public DateTime Date { get; set; }
        public ServiceType ServiceType { get; set; }
    }
}
