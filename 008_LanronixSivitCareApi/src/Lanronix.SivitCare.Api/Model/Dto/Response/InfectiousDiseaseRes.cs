/*
 * Adds the Id, record date, approval flag, diagnosis name and recording user to the
 * infectious-disease request fields.
 */
using System;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class InfectiousDiseaseRes : Request.InfectiousDiseaseReq
    {
        public int Id { get; set; }
        public DateTime RecordDate { get; set; }
        public bool Approved { get; set; }
        public string DiagnosisName { get; set; }
        public string User { get; set; }
    }
}
