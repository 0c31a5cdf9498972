/*
 * Adds the stored Id, record date, recording user and diagnosis name to the care plan request
 * fields.
 */
using System;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class NursingCarePlanRes : Request.NursingCarePlanReq
    {
        public int Id { get; set; }
        public DateTime Date { get; set; }
        public string User { get; set; }
        public string DiagnosisName { get; set; }
    }
}
