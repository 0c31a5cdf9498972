/*
 * A product name with its optional planned time for an active cure plan.
 */
namespace LanroNix.Inpatient.Api.Model.Dto;

public class ReceteayrintiActiveCurePlansDto
{
    public string UrunAdi { get; set; }
    
    public DateTime? PlanSaati { get; set; }
}
