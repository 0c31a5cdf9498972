/*
 * Attachment metadata without the file bytes, so document lists can be returned without content.
 * FileType is nullable.
 */
using LanroNix.Model.Dto.Abstractions;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class PatientDocAttachmentWithoutDocRes:RaldezaDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Extension { get; set; }
        public DigitalArchiveFileType? FileType { get; set; }
    }
}
