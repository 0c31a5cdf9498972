/*
 * Order status reply that inherits all its fields from OrderBaseResponseDto.
 */
using LanroNix.Inpatient.Api.Model.Dto.Base;

namespace LanroNix.Inpatient.Api.Model.Dto
{
    public class SetStatusReply : OrderBaseResponseDto
    {
    }
}
