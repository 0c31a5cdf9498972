/*
 * Empty request type with no members of its own.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class UpdateDiagnosisMainReq
    {
    }
}
