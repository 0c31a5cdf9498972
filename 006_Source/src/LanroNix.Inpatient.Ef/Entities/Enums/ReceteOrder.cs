/*
 * Three members with no explicit numbers, so they take the values 0, 1 and 2 in order.
 */
namespace LanroNix.Inpatient.Ef.Entities.Enums;

public enum ReceteOrder
{
    Order,
    OrderRegistration,
    ACTIVE_ORDER
}
