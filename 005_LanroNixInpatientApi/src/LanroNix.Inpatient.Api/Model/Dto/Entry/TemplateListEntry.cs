/*
 * Filter for listing a doctor's templates by a GosterimSekli display type.
 */
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Model.Dto.Abstractions;

namespace LanroNix.Inpatient.Api.Model.Dto.Entry
{
    public class TemplateListEntry
    {
        public int DoctorId { get; set; }
        public GosterimSekli ImpressionsType { get; set; }
    }
}
