/*
 * Upload request carrying a registration id, a description and the attached files as ASP.NET Core
 * form files.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class PatientDocReq : RaldezaDto
    {
        public int PreRegisterId { get; set; }
        public string Description { get; set; }
        public List<IFormFile> Attachments { get; set; }
    }
}
