/*
 * One text result for a vital id. VitalTransferReq sends a list of these.
 */
namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class VitalResult
    {
        public int VitalId { get; set; }
        public string Result { get; set; }
    }
}
