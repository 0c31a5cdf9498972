/*
 * Names the pre-registration whose transfer is discarded; it has no base class.
 */
namespace Lanronix.SivitCare.Api.Model.Dto.Request;

public class PatientDiscardTransferReq
{
    public int PreRegisterId { get; set; }
}
