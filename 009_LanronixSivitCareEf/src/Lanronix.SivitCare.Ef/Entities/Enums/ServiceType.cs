/*
 * Service categories numbered explicitly from Service = 0 to Procedure = 3.
 */
namespace Lanronix.SivitCare.Ef.Entities.Enums
{
    public enum ServiceType
    {
        Service = 0,
        DrugConsumable = 1,
    Investigations = 2,
    Procedure = 3
    }
}
