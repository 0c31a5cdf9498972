/*
 * Glasgow inputs; the three response enums start at 1, so an unset property holds 0, which matches
 * no named member.
 */
using Lanronix.Clinical.Utils.Enums;

namespace Lanronix.Clinical.Utils.Dto;

public class GlasgowInputDto
{
    public BestEyeRespone EyeRespone { get; set; }
    public BestMotorResponse MotorResponse { get; set; }
    public BestVerbalResponse VerbalResponse { get; set; }
    public bool IsPediatric { get; set; }
    public bool IsLifeDanger { get; set; }
}
