/*
 * Carries only the visit id for starting a new order registration.
 */
namespace LanroNix.Inpatient.Api.Model.Dto.Entry
{
    public class OrderNewRegistrationEntry
    {
        public int VisitId { get; set; }
    }
}
