/*
 * Implicit values 0 to 2; an unset value defaults to BilateralReceiving.
 */
namespace Lanronix.Clinical.Utils.Enums;

public enum PupilReflex
{
    BilateralReceiving,
    BilateralNotReceiving,
    UnilateralReceiving
}
