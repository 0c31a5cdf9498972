/*
 * Declares no members of its own, so everything it carries comes from RaldezaDto.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto
{
    public class SivitCareDto : RaldezaDto
    {
    }
}
