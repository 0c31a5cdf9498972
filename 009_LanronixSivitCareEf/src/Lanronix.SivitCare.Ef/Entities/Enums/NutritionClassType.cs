/*
 * Two nutrition classifications: Gomez is 0 and Waterlow is 1.
 */
namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum NutritionClassType
{
    Gomez,
    Waterlow
}
