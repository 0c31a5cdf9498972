/*
 * Links a doctor to a department and sub-department, each as an id plus display name. Both ids are
 * non-nullable ints, so an unset one reads as zero.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto
{
    public class PhysicianDepartmentDto : RaldezaDto
    {
        public int DoctorId { get; set; }
        public string Doctor { get; set; }
        public string Title { get; set; }
        public string CitizenId { get; set; }
        public string Department { get; set; }
        public int DepartmentId { get; set; }
        public string SubDepartment { get; set; }
        public int SubDepartmentId { get; set; }
    }
}
