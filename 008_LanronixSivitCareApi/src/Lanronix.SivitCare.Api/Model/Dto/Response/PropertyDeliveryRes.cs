/*
 * Adds an Id and display fields to the property delivery request: the recipient nurse's name, the
 * delivering nurse's nullable id and name, and the recipient relative.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class PropertyDeliveryRes : PropertyDeliveryReq
    {
        public int Id { get; set; }
        public string RecipientNurseName { get; set; }
        public int? DeliveryNurse { get; set; }
        public string DeliveryNurseName { get; set; }
        public string RecipientPatientRelative { get; set; }
    }
}
