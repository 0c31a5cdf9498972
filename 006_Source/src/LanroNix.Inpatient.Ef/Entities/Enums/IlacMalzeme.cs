/*
 * Drug or material kind with a single member, Order, at value 0.
 */
namespace LanroNix.Inpatient.Ef.Entities.Enums;

public enum IlacMalzeme
{
    Order
}
