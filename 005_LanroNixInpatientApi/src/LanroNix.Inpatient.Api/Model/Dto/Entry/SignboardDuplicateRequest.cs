/*
 * Names a signage to duplicate together with a visit id.
 */
namespace LanroNix.Inpatient.Api.Model.Dto.Entry
{
    public class SignboardDuplicateRequest
    {
        public int SignageId { get; set; }
        public int VisitId { get; set; }
    }
}
