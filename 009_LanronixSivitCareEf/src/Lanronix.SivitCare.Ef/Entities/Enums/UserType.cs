/*
 * Kinds of principal: User is 0 and is the default, and Group is 1.
 */
namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum UserType
{
    User=0,
    Group=1
}
