/*
 * Male is 0, so any non-nullable Gender that is left unset reads as Male.
 */
namespace Lanronix.Clinical.Utils.Enums;

public enum Gender
{
    Male,
    Female
}
