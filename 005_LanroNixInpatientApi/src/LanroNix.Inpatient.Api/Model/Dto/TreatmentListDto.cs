/*
 * Id, Name and Code for treatment lists. VitalSignsTreatmentListDto is the same shape without
 * Code.
 */
using LanroNix.Model.Dto.Abstractions;

namespace LanroNix.Inpatient.Api.Model.Dto
{
    public class TreatmentListDto : RaldezaDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
    }

    
    public class VitalSignsTreatmentListDto : RaldezaDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
