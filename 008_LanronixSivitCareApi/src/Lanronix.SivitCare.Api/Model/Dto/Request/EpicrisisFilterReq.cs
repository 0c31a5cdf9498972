/*
 * Query filter for epicrises; it does not inherit RaldezaDto, and only PatientId is marked
 * Required.
 */
using System.ComponentModel.DataAnnotations;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class EpicrisisFilterReq
    {
        [Required]
        public int PatientId { get; set; }
        public int PreRegisterId { get; set; }
    }
}
