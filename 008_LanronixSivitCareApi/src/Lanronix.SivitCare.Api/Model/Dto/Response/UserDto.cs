/*
 * Empty response type holding only what RaldezaDto defines.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Response;

public class UserDto : RaldezaDto
{
}
