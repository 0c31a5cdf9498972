/*
 * Antibiotic approval kind with a single member, EksikBilgi, at value 0.
 */
namespace LanroNix.Inpatient.Ef.Entities.Enums;

public enum AntibiyotikOnayTuru
{
    EksikBilgi
}
