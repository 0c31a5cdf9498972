/*
 * Eleven pain locations numbered 0 to 10 by position, each with a Turkish Description label. Only
 * Head has an explicit value, so inserting a member renumbers every member after it.
 */
using System.ComponentModel;

namespace Lanronix.SivitCare.Ef.Entities.Enums.Pain;

/// <summary>Ağrının yeri (AGRININ_YERI, açıklamaları virgülle).</summary>
public enum PainArea
{
    [Description("Baş")] Head = 0,
    [Description("Boyun")] Neck,
    [Description("Göğüs")] Chest,
    [Description("Karın")] Abdomen,
    [Description("Sırt")] Back,
    [Description("Bel")] LowerBack,
    [Description("Kollar")] Arms,
    [Description("Bacaklar")] Legs,
    [Description("Eklemler")] Joints,
    [Description("İnsizyon Bölgesi")] IncisionSite,
    [Description("Diğer")] Other
}
