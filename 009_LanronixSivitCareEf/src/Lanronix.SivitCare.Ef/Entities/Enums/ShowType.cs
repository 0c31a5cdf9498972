/*
 * Value display kinds; Digital aliases Number (1) and YesNo aliases Boolean (2), so there are only
 * three distinct values.
 */
namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum ShowType { Text, Number, Boolean,
    Digital = Number,
    YesNo = Boolean };
