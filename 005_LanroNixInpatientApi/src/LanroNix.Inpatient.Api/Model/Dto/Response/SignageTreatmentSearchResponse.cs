/*
 * One treatment search hit: id, name, and a numeric type with its display name.
 */
using LanroNix.Model.Dto.Abstractions;

namespace LanroNix.Inpatient.Api.Model.Dto.Response
{
    public class SignageTreatmentSearchResponse : RaldezaDto
    {
        public int Id { get; set; }
        public string Name { get; set; }

        public int Type { get; set; }
        public string TypeName { get; set; }
    }
}
