/*
 * Adds the stored record's Id to the NpVipReq fields for responses.
 */
using LanroNix.Model.Dto.Abstractions;
using Lanronix.SivitCare.Api.Model.Dto.Request;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class NpVipRes:NpVipReq
    {
        public int Id { get; set; }

    }
}
