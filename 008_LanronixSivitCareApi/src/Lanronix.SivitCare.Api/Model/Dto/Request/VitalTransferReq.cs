/*
 * One device id with a list of VitalResult entries for that device.
 */
namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class VitalTransferReq
    {
        public int DeviceId { get; set; }
        public List<VitalResult> VitalResult { get; set; }
    }
}
