/*
 * Echoes the central catheter request fields and adds the stored record's Id.
 */
using LanroNix.Model.Dto.Abstractions;
using Lanronix.SivitCare.Api.Model.Dto.Request;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class NpCentralCatheterRes:NpCentralCatheterReq
    {
        public int Id { get; set; }
    }
}
