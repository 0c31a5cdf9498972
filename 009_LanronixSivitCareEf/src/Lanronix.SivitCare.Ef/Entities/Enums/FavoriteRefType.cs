/*
 * Favourite reference kinds: Service is 0, DrugConsumable is 1 and Package is 2.
 */
namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum FavoriteRefType
{
    Service,
    DrugConsumable,
    Package
}
