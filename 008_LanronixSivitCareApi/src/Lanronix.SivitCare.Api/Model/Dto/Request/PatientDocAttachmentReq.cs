/*
 * Uploads one file to a patient document, with IFormFile filled from a multipart form request.
 */
using LanroNix.Model.Dto.Abstractions;
using Microsoft.AspNetCore.Http;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class PatientDocAttachmentReq : RaldezaDto
    {
        public int DocId { get; set; }
        public IFormFile File { get; set; }
    }
}
