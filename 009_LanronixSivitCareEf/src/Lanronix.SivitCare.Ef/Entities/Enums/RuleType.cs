/*
 * Clinical alert rule kinds with Turkish description texts, running from Hypothermia = 0 to Rsb =
 * 33. A second group of names aliases earlier values, and each alias repeats the description of
 * the member it equals. Apach follows as the only new value after that group.
 */
using System.ComponentModel;

namespace Lanronix.SivitCare.Ef.Entities.Enums
{
    public enum RuleType
    {
        /// <summary>
        /// Members up to Rsb have no explicit value, so each is the previous value plus one; for
        /// example, Sepsis is 14 and Peak is 23.
        /// </summary>
        [Description("Hipotermi")]
        Hypothermia=0,
        [Description("Hipertermi")]
        Hyperthermia,
        [Description("Hipoglisemi")]
        Hypoglycemia,
        [Description("Hiperglisemi")]
        Hyperglycemia,
        [Description("Taşikardi")]
        Tachycardia,
        [Description("Bradikardi")]
        Bradycardia,
        [Description("Düşük Solunum")]
        LowBreathing,
        [Description("Yüksek Solunum")]
        HighBreathing,
        [Description("Hipoksi")]
        Hypoxia,
        [Description("Hiperkapni")]
        Hypercapnia,
        [Description("Asidoz")]
        Acidosis,
        [Description("Alkoloz")]
        Alkalosis,
        [Description("Hipotansiyon")]
        HypoTension,
        [Description("Hipertansiyon")]
        HyperTension,
        [Description("Sepsis")]
        Sepsis,
        [Description("Lökositoz")]
        Leukocytosis,
        [Description("Lökopeni")]
        Leukopenia,
        [Description("Akut Böbrek Yetmezliği")]
        Aki,
        [Description("Kardiyak Arrest")]
        Cardiac,
        [Description("Septik Şok")]
        Septic,
        [Description("Cdyn")]
        Cdyn,
        [Description("Pmean")]
        Pmean,
        [Description("Peep")]
        Peep,
        [Description("Peak")]
        Peak,
        [Description("Hipo Tidal Volüm (VT)")]
        HypoVt,
        [Description("Hiper Tidal Volüm (VT)")]
        HyperVt,
        [Description("Hipofrekans")]
        HypoFrequency,
        [Description("Hiperfrekans")]
        HyperFrequency,
        [Description("Fio2")]
        Fio2,
        [Description("Oksijen")]
        Oxygen, 
        [Description("P 0.1 Basıncı")]
        P01Basinci,
        [Description("Cstat")]
        Cstat,
        [Description("Vent Mod")]
        VentMod,
        [Description("Rsb")]
        Rsb,
        /// <summary>
        /// Each alias shares the number of its target, such as Hypoglycaemia = 2, so it is not a
        /// new rule. Enum.ToString on that number may return either name, but the matching
        /// descriptions give the same text either way.
        /// </summary>
        [Description("Hipoglisemi")]
            Hypoglycaemia = Hypoglycemia,
        [Description("Hiperglisemi")]
            Hyperglycaemia = Hyperglycemia,
        [Description("Düşük Solunum")]
            BreathingLow = LowBreathing,
        [Description("Yüksek Solunum")]
            BreathingHigh = HighBreathing,
        [Description("Hipo Tidal Volüm (VT)")]
            LowTital = HypoVt,
        [Description("Hiper Tidal Volüm (VT)")]
            HighTital = HyperVt,
        [Description("Hipofrekans")]
            LowFrequency = HypoFrequency,
        [Description("Hiperfrekans")]
            HighFrequency = HyperFrequency,
        /// <summary>
        /// HighPeak equals Peak (23), SepsisPts equals Sepsis (14), CardiacShockPts equals Cardiac
        /// (18) and SepticSockPts equals Septic (19).
        /// </summary>
        [Description("Peak")]
            HighPeak = Peak,
        [Description("Sepsis")]
            SepsisPts = Sepsis,
        [Description("Kardiyak Arrest")]
            CardiacShockPts = Cardiac,
        [Description("Septik Şok")]
            SepticSockPts = Septic,
        /// <summary>
        /// Apach is Rsb + 1 = 34, the only value added after the aliases; a new rule must avoid 34
        /// or it will collide with Apach.
        /// </summary>
        [Description("Apache")]
            Apach = Rsb + 1
    }
}
