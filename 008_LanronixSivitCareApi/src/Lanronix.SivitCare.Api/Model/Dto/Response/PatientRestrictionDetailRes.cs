/*
 * Adds the Id, recording user and nurse's full name to the restriction detail request fields.
 */
namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class PatientRestrictionDetailRes : Request.PatientRestrictionDetailReq
    {
        public int Id { get; set; }
        public string User { get; set; }
        public string NurseNameSurname { get; set; }
    }
}
