/*
 * Plan filter where visit, doctor and sub-department ids are each optional.
 */
using LanroNix.Model.Dto.Abstractions;

namespace LanroNix.Inpatient.Api.Model.Dto.Entry
{
    public class PlanRequestDto : RaldezaDto
    {
        public int? VisitId { get; set; }

        public int? DoctorId { get; set; }

        public int? SubDepartmentId { get; set; }
    }
}
