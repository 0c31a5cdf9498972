/*
 * Nine note selections numbered 0 to 8, with Ards as the default value.
 */
namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum DoctorNoteSelectionType
{
    Ards,
    Vip,
    Hemodialysis,
    Ecmo,
    Sirs,
    Sepsis,
    SevereSepsis,
    Septic,
    SuspiciousSepsis
}
