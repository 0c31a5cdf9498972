/*
 * Named content template owned by a doctor. Id is nullable, so a request may carry no id.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class ProgressTemplateReq : RaldezaDto
    {
        public int? Id { get; set; }
        public string Name { get; set; }
        public string Content { get; set; }
        public int DoctorId { get; set; }
    }
}
