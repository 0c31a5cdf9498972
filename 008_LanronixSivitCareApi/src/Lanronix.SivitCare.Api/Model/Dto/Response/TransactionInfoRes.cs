/*
 * Response form of TransactionInfoReq that inherits its fields and adds the record Id.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;

namespace Lanronix.SivitCare.Api.Model.Dto.Response;

public class TransactionInfoRes : TransactionInfoReq
{
    /// <summary>
    /// Id
    /// </summary>
    public int Id { get; set; }
}
