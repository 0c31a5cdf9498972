/*
 * Department with an optional building id and HcrsClinicalCode. ParentId is a non-nullable int, so
 * a department with no parent set reads a parent of zero.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class DepartmentRes : RaldezaDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int? BuildingId { get; set; }
        public int? HcrsClinicalCode{ get; set; }
        public int ParentId { get; set; }
        public string ParentName { get; set; }
    }
}
