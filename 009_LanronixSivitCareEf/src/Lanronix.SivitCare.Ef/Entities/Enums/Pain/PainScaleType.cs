/*
 * Five pain scales numbered 0 to 4 by position, each with a Turkish Description label. Only the
 * first member has an explicit value; the others follow by declaration order.
 */
using System.ComponentModel;

namespace Lanronix.SivitCare.Ef.Entities.Enums.Pain;

/// <summary>Ağrı tanılamada kullanılan skala (AGRI_TANILAMA.SKALA_TURU).</summary>
public enum PainScaleType
{
    [Description("Sayısal Değerlendirme Skalası")] NumericRatingScale = 0,
    [Description("Görsel Analog Skala")] VisualAnalogScale,
    [Description("Yüz İfadeleri Skalası")] FacesScale,
    [Description("Davranışsal Ağrı Skalası")] BehavioralPainScale,
    [Description("NIPS Neonatal Ağrı Skalası")] NIPSneonatalAgriSkalasi
}
