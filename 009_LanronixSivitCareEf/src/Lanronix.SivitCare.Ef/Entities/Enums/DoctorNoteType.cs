/*
 * Note kinds start at 1, so 0 has no name. DOCTOR and MedicalNote are aliases of DrTedaviNotu at
 * 2.
 */
using System.ComponentModel;

namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum DoctorNoteType
{
        [Description("Hasta Notu")] HastaNotu = 1,
        [Description("Dr Tedavi Notu")] DrTedaviNotu = 2,
    [Description("Dr Tedavi Notu")] DOCTOR = DrTedaviNotu,
    [Description("Dr Tedavi Notu")] MedicalNote = DrTedaviNotu
}
