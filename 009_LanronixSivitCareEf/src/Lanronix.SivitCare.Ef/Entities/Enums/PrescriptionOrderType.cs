/*
 * Prescription and order kinds numbered from Undefined = 0 to Ethical = 6.
 */
namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum PrescriptionOrderType
{
    Undefined = 0,
    Prescription,
    Order,
    Treatment,
    Approval,
    DischargedOrder,
    Ethical


}
