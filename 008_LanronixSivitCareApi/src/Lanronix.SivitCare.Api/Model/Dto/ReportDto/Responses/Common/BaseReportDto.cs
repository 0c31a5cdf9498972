/*
 * Common patient and stay columns shared by the report response rows that derive from it.
 */
namespace Lanronix.SivitCare.Api.Model.Dto.ReportDto.Responses.Common
{
    public class BaseReportDto
    {
        public string PatientName { get; set; }
        public string PatientSurname { get; set; }

        /// <summary>
        /// Computed on every read and never stored: PatientName "X" and PatientSurname "Y" give "X
        /// Y", and two nulls give a single space.
        /// </summary>
        public string PatientFullName => PatientName + " " + PatientSurname;
        public string DepartmentName { get; set; }
        public int? RowVersion { get; set; }
        public string ServisAdi { get; set; }
        /// <summary>
        /// HastaAdi and HastaSoyadi are separate from PatientName and PatientSurname and do not
        /// feed PatientFullName.
        /// </summary>
        public string HastaAdi { get; set; }
        public string HastaSoyadi { get; set; }
        public string TcKimlikNo { get; set; }
        public string Cinsiyet { get; set; }
        public int? Yas { get; set; }
        public int? ProtocolNo { get; set; }
        public DateTime? AdmissionDate { get; set; }
        public DateTime? DischargeDate { get; set; }
        /// <summary>
        /// Both day counts are non-nullable ints, so unset values read as 0.
        /// </summary>
        public int CountDaysInIntensiveCare { get; set; }
        public int DayOfStay { get; set; }
    }
}
