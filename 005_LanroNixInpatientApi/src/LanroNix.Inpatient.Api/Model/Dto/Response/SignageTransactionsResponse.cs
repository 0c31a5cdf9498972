/*
 * Returns a submitted transaction line together with the result of processing it.
 */
using LanroNix.Inpatient.Api.Model.Dto.Entry;
using LanroNix.Inpatient.Api.Model.Dto.Response.Base;

namespace LanroNix.Inpatient.Api.Model.Dto.Response
{
    public class SignageTransactionsResponse
    {
        public SignageTransactionsRequest SignageTransactionRequest { get; set; }

        public InpatientBaseResponse Response { get; set; }
    }
}
