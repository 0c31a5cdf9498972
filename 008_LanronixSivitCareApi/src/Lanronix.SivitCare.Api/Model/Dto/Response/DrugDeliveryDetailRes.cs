/*
 * DrugDeliveryDetailReq fields as stored, plus the id, drug name and recording user.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class DrugDeliveryDetailRes : DrugDeliveryDetailReq
    {
        public int Id { get; set; }
        public string DrugName { get; set; }
        public string User { get; set; }
    }
}
