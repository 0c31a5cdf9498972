namespace LanroNix.Inpatient.Ef.Entities.Enums;

// SGK reçete türü: 1 normal, 2 kırmızı (morfin).
public enum RecipeType
{
    Normal = 1,
    Morphine = 2
}
