/*
 * Values 0 and 1; PrismInputDto holds it as nullable, so "no finding" stays distinct.
 */
namespace Lanronix.Clinical.Utils.Enums;

public enum PupilReaction
{
    UnequalorDilated,
    FixedandDilated
}
