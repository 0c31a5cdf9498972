/*
 * A service posted to a patient's pre-registration. It holds the code, name, nullable price,
 * quantity, status text and PatientServiceType, with the recording user and the related and
 * requesting doctors by name.
 */
using System;
using LanroNix.Model.Dto.Abstractions;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class PatientServiceRes:RaldezaDto
    {
        public int Id { get; set; }
        public int ServiceId { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public decimal? Price { get; set; }
        public DateTime Date { get; set; }
        public string User { get; set; }
        public int? UserId { get; set; }
        public string RelatedDoctor { get; set; }
        public string RequestingDoctor { get; set; }
        public int PreRegisterId { get; set; }
        public int PatientId { get; set; }
        public int Quantity { get; set; }
        public string Status { get; set; }
        public PatientServiceType Type { get; set; }
        /// <summary>
        /// DsPuan is a nullable float and IstemNo a nullable decimal, so either may be absent.
        /// </summary>
        public float? DsPuan { get; set; }
        public decimal? IstemNo { get; set; }
    }
}
