/*
 * Implicit values 0 to 2; an unset value means MetastaticCancer.
 */
namespace Lanronix.Clinical.Utils.Enums;

public enum ChronicDiseaseType
{
    MetastaticCancer,
    HematologicMalignancy,
    AIDS
}
