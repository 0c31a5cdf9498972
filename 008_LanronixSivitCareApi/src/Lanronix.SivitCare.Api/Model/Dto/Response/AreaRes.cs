/*
 * Simple code and description pair describing an area.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class AreaRes:RaldezaDto
    {
        public string Code { get; set; }
        public string Description { get; set; }

    }
}
