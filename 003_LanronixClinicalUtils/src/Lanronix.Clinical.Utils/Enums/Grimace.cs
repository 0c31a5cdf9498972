/*
 * Values 0 to 2; the member Grimace is 1, and an unset value means SneezeOrCough.
 */
namespace Lanronix.Clinical.Utils.Enums;

public enum Grimace
{
    SneezeOrCough=0,
    Grimace=1,
    None=2
}
