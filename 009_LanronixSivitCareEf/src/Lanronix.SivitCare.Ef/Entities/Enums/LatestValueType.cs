/*
 * Nutrition aliases NutritionType at 4, and Vital is 0.
 */
namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum LatestValueType
{
    Vital,
    Score,
    Height,
    Weight,
    NutritionType,
    Nutrition = NutritionType
}
