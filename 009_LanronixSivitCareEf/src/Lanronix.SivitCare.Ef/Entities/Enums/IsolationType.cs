/*
 * Four isolation types numbered 0 to 3, with Contact as the default value.
 */
namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum IsolationType
{
    Contact,
    Droplet,
    Airborne,
    Other
}
