/*
 * List form of an order template that adds doctor and transacter names for display.
 */
namespace LanroNix.Inpatient.Api.Model.Dto;

public class OrderTemplateListDto: OrderTemplateBaseDto
{
    public string DoctorName { get; set; }
    public string Transacter { get; set; }
}
