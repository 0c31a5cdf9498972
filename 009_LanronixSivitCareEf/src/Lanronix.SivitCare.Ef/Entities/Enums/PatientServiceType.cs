/*
 * Kinds of patient service numbered 0 to 10, with Unknown as the zero default and All as the
 * highest value.
 */
namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum PatientServiceType
{
    Unknown = 0,
    Service = 1,
    Drug = 2,
    Consumable = 3,
    Blood = 4,
    Bed = 5,
    Lab = 6,
    Rad = 7,
    Pat = 8,
    Surgical = 9,
    All = 10
    
}
