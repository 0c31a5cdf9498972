/*
 * Operation permission kinds: OrderEkleme is 0 and Silme is 1.
 */
namespace LanroNix.Inpatient.Ef.Entities.Enums;

public enum IslemYetkiTuru
{
    OrderEkleme,
    Silme
}
