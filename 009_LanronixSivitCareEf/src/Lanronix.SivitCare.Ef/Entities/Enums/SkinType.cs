/*
 * Skin findings numbered implicitly from Pale = 0 to Other = 8.
 */
namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum SkinType
{
    Pale=0,
    Dry,
    Cyanotic,
    Cold,
    Lesion,
    Iktarik,
    Warm,
    Sweaty,
    Other
}
