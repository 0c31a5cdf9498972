/*
 * Empty request type that declares no members and carries no data.
 */
namespace Lanronix.SivitCare.Api.Model.Dto.Request;

public class CheckTransferStatusReq
{
}
