/*
 * Four psychological checks numbered 0 to 3 by position, each with a Turkish Description label.
 * Reordering members renumbers them.
 */
using System.ComponentModel;

namespace Lanronix.SivitCare.Ef.Entities.Enums.Restriction;

/// <summary>Kısıtlı hastada psikolojik kontrol.</summary>
public enum PsychologicalControl
{
    [Description("Bilgilendirme")] Informing = 0,
    [Description("Sakinleştirme")] Calming,
    [Description("Yakın Görüşmesi")] RelativeVisit,
    [Description("Oryantasyon")] Orientation
}
