/*
 * Order template record that adds a nullable active flag and a session code to the shared template
 * fields.
 */
namespace LanroNix.Inpatient.Api.Model.Dto;

public class OrderTemplateDto:OrderTemplateBaseDto
{
    public int? Active { get; set; }
    public int? SessionCode { get; set; }
}
