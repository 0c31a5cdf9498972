/*
 * Diagnosis attached to a pre-registration. It holds the code and name, DiagnosisType, the Main
 * flag, the Approved and IsDss flags, and the recording user.
 */
using System;
using LanroNix.Model.Dto.Abstractions;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class PatientDiagnosisRes : RaldezaDto
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public DiagnosisType DiagnosisType { get; set; }
        public bool Main { get; set; }
        public DateTime Date { get; set; }
        public string User { get; set; }
        /// <summary>
        /// UserId is nullable while User is a string, so a user name can be shown without an id.
        /// </summary>
        public int? UserId { get; set; }
        public int PreRegisterId { get; set; }
        public bool Approved { get; set; }
        public bool IsDss { get; set; }
    }
}
