/*
 * E-invoice group kinds: Tanimsiz is 0 and GuvencesiYok is 1.
 */
namespace LanroNix.Inpatient.Ef.Entities.Enums;

public enum EFaturaGrubu
{
    Tanimsiz,
    GuvencesiYok
}
