/*
 * Declares no members of its own; its payload is whatever RaldezaDto provides.
 */
using LanroNix.Model.Dto.Abstractions;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class MoveRestrictionRes : RaldezaDto
    {
    }
}
