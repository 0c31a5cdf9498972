/*
 * Drug line for a signage treatment: product, integer and float dose parts, optional meal-timing
 * and usage ids, note.
 */
namespace LanroNix.Inpatient.Api.Model.Dto.Entry
{
    public class SignageDrugsRequest
    {
        public int Id { get; set; }
        public int ProductCode { get; set; }
        public int Dose1 { get; set; }
        public float Dose2 { get; set; }
        public int? HungrySatiatedId { get; set; }
        public int? WayOfUseId { get; set; }
        public string Explanation { get; set; }
    }
}
