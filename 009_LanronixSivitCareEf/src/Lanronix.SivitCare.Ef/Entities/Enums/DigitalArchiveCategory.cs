/*
 * Nine archive categories numbered 0 to 8, with Archive as the default value.
 */
namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum DigitalArchiveCategory
{
    Archive,
    Usg,
    Dental,
    Ekg,
    Endo,
    VoiceMemo,
    Other,
    Assignment,
    Obtants
}
