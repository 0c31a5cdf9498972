namespace Lanronix.SivitCare.Api.Model.Dto.ReportDto.Responses.Common
{
    public class BaseReportDto
    {
        public string PatientName { get; set; }
        public string PatientSurname { get; set; }

        public string PatientFullName => PatientName + " " + PatientSurname;
        public string DepartmentName { get; set; }
    }
}
