/*
 * Defines three approval modes, with implicit values 0, 1 and 2.
 */
namespace LanroNix.Inpatient.Ef.Entities.Enums;

public enum AntibiyotikTedaviOnayTuru
{
    KisitlamaYok,
    OnaysizBaslanamaz,
    EnGec72SaateOnayGerekli
}
