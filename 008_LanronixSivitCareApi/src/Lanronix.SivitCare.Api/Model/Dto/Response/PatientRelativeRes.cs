/*
 * Adds the stored Id, recording user and record date to the patient relative request fields.
 */
using System;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class PatientRelativeRes:Request.PatientRelativeReq
    {
        public int Id { get; set; }
        public string User { get; set; }
        public DateTime Date { get; set; }
    }
}
