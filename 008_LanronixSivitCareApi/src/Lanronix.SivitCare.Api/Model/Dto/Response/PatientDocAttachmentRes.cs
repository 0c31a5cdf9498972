/*
 * A full attachment: the metadata from PatientDocAttachmentWithoutDocRes plus the file content as
 * a byte array.
 */
using LanroNix.Model.Dto.Abstractions;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class PatientDocAttachmentRes : PatientDocAttachmentWithoutDocRes
    {
        public byte[] Doc { get; set; }
    }
}
