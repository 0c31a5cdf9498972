/*
 * Filtration-rate inputs; Gender is not nullable, so an unset value reads as Male.
 */
using Lanronix.Clinical.Utils.Enums;

namespace Lanronix.Clinical.Utils.Dto;

public class GfrInputDto
{
    public double SerumCreatinine { get; set; }
    public int Age { get; set; }
    public Gender Gender { get; set; }
    public bool IsBlack { get; set; }
}
