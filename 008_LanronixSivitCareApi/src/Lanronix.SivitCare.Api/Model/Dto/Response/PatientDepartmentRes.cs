/*
 * Plain id and name pair for a department, with no base DTO.
 */
namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class PatientDepartmentRes
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
