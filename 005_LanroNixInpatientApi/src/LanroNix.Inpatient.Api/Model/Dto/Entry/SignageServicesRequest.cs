/*
 * Service line for a signage treatment: service id, piece count and explanation.
 */
namespace LanroNix.Inpatient.Api.Model.Dto.Entry
{
    public class SignageServicesRequest
    {
        public int Id { get; set; }
        public int ServiceId { get; set; }
        public int Piece { get; set; }
        public string Explanation { get; set; }
    }
}
