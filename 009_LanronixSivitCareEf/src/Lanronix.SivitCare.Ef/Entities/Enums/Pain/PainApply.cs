/*
 * Seven pain interventions numbered 0 to 6 by position, each with a Turkish Description label.
 * Inserting or reordering members shifts the numbers of those that follow.
 */
using System.ComponentModel;

namespace Lanronix.SivitCare.Ef.Entities.Enums.Pain;

/// <summary>Ağrıya yapılan uygulamalar (YAPILAN_UYGULAMALAR, EnumSet olarak).</summary>
public enum PainApply
{
    [Description("Analjezik Uygulama")] Analgesic = 0,
    [Description("Pozisyon Verme")] Positioning,
    [Description("Sıcak Uygulama")] HeatApplication,
    [Description("Soğuk Uygulama")] ColdApplication,
    [Description("Masaj")] Massage,
    [Description("Dikkati Başka Yöne Çekme")] Distraction,
    [Description("Diğer")] Other
}
