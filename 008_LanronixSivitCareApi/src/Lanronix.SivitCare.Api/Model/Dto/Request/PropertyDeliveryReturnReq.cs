/*
 * Identifies a delivery record by id together with the return nurse, relative and date.
 * DeliveryNurse is nullable.
 */
namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class PropertyDeliveryReturnReq
    {
        public int Id { get; set; }
        public int? DeliveryNurse { get; set; }
        public string DeliveryPatientRelative { get; set; }
        public DateTime DeliveryDate { get; set; }
    }
}
