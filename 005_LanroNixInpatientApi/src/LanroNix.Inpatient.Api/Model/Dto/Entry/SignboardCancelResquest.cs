/*
 * Cancels a signage by id, with an explanation for the cancellation.
 */
namespace LanroNix.Inpatient.Api.Model.Dto.Entry
{
    public class SignboardCancelResquest
    {
        public int SignageId { get; set; }
        public string Explanation { get; set; }
    }
}
