/*
 * None is 0, so an unset ventilation type means no ventilation.
 */
namespace Lanronix.Clinical.Utils.Enums;

public enum VentilationType
{
    None,
    MV,
    CPAP
}
