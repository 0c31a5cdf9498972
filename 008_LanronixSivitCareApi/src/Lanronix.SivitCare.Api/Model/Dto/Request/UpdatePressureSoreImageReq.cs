/*
 * Carries one uploaded form file and its description.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class UpdatePressureSoreImageReq : RaldezaDto
    {
        public string Description { get; set; }
        public IFormFile File { get; set; }
    }
}
