/*
 * Each value equals its number of affected quadrants, so casting it to int gives that count.
 */
namespace Lanronix.Clinical.Utils.Enums;
public enum Cxr
{
    None = 0,
    OneQuadrant = 1,
    TwoQuadrant = 2,
    ThreeQuadrant = 3,
    FourQuadrant = 4
}
