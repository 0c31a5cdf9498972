/*
 * DrugDeliveryReq fields as stored, plus their record id.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class DrugDeliveryRes : DrugDeliveryReq
    {
        public int Id { get; set; }
    }
}
