/*
 * Finalize result with only the base success flag and message.
 */
using LanroNix.Inpatient.Api.Model.Dto.Response.Base;

namespace LanroNix.Inpatient.Api.Model.Dto.Response
{
    public class SignboardFinalizeResponse : InpatientBaseResponse
    {
    }
}
