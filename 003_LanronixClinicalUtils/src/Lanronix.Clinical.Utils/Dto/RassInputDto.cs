/*
 * Takes a single enum input; an unset SedationScale holds 0, which is Combative.
 */
using Lanronix.Clinical.Utils.Enums;

namespace Lanronix.Clinical.Utils.Dto;

public class RassInputDto
{
    public SedationScale SedationScale { get; set; }
}
