/*
 * Common response shape with a success flag and a message.
 */
using LanroNix.Model.Dto.Abstractions;

namespace LanroNix.Inpatient.Api.Model.Dto.Response.Base
{
    public class InpatientBaseResponse : RaldezaDto
    {
        public bool Success { get; set; }

        public string Message { get; set; }
    }
}
