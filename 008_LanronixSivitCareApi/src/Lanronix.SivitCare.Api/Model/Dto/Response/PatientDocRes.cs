/*
 * Document header with a category, description and date. T must derive from
 * PatientDocAttachmentWithoutDocRes, so the same shape can carry attachments either with or
 * without their bytes.
 */
using LanroNix.Model.Dto.Abstractions;
using Lanronix.SivitCare.Ef.Entities.Enums;
using System;
using System.Collections.Generic;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class PatientDocRes<T> : RaldezaDto where T : PatientDocAttachmentWithoutDocRes
    {
        public int Id { get; set; }
        public DigitalArchiveCategory Category { get; set; }
        public string Description { get; set; }
        public DateTime Date { get; set; }

        public List<T> Attachments { get; set; }
    }
}
