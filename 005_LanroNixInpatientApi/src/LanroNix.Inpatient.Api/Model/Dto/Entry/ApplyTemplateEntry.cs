/*
 * Identifies a template to apply to a given order within a visit.
 */
using LanroNix.Model.Dto.Abstractions;

namespace LanroNix.Inpatient.Api.Model.Dto.Entry
{
    public class ApplyTemplateEntry
    {
        public int TemplateId { get; set; }
        public int VisitId { get; set; }
        public int OrderId { get; set; }
    }
}
