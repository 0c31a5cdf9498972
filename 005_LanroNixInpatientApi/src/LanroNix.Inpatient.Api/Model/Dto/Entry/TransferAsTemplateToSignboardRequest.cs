/*
 * Signage id plus the definition text for a template made from it.
 */
namespace LanroNix.Inpatient.Api.Model.Dto.Entry
{
    public class TransferAsTemplateToSignboardRequest
    {
        public int SignageId { get; set; }
        public string TemplateDefinition { get; set; }
    }
}
