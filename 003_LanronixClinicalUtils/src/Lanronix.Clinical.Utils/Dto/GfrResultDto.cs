/*
 * Adds the computed filtration rate, a double, to the base result fields.
 */
namespace Lanronix.Clinical.Utils.Dto;

public class GfrResultDto: BaseResultDto
{
    public double Gfr { get; set; }
}
