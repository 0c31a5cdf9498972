/*
 * Defines three treatment kinds; bos is 0, so it's the default value.
 */
namespace LanroNix.Inpatient.Ef.Entities.Enums;

public enum AntibiyotikTedaviTuru
{
    bos,
    Tedavi,
    Profilaksi
}
