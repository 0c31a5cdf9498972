/*
 * A doctor's progress note template with a name and content. Like EpicrisisTemplateRes, it
 * implements ITemplateSharedDto and carries TemplateFilledContent next to the stored Content.
 */
using System;
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class ProgressTemplateRes : RaldezaDto, ITemplateSharedDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Content { get; set; }
        public int DoctorId { get; set; }
        public string DoctorName { get; set; }
        public string TransactionUser { get; set; }
        public DateTime? TransactionDate { get; set; }
        public string TemplateFilledContent { get; set; }
    }
}
