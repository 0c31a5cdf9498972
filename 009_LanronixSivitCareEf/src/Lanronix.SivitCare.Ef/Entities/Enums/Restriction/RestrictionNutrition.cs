/*
 * Nutrition routes with Turkish Description labels; values count up from Oral = 0, so NilByMouth
 * is 3.
 */
using System.ComponentModel;

namespace Lanronix.SivitCare.Ef.Entities.Enums.Restriction;

/// <summary>Beslenme (BESLENME).</summary>
public enum RestrictionNutrition
{
    [Description("Oral")] Oral = 0,
    [Description("Enteral")] Enteral,
    [Description("Parenteral")] Parenteral,
    [Description("Oral Alamıyor")] NilByMouth
}
