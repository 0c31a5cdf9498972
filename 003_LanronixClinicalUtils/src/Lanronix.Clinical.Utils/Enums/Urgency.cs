/*
 * Four levels numbered 0 to 3 as urgency rises; an unset value means Elective.
 */
namespace Lanronix.Clinical.Utils.Enums;

public enum Urgency
{
    Elective,
    Urgent,
    Emergency,
    Salvage
}
