/*
 * Transfer result carrying the id of the resulting prescription.
 */
using LanroNix.Inpatient.Api.Model.Dto.Response.Base;

namespace LanroNix.Inpatient.Api.Model.Dto.Response
{
    public class TransferSignageToPrescriptionResponse: InpatientBaseResponse
    {
        public int PrescriptionId { get; set; }
    }
}
