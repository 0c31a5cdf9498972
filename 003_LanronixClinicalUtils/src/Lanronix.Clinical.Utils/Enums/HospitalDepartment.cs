/*
 * Implicit values 0 to 2; an unset value means Emergency.
 */
namespace Lanronix.Clinical.Utils.Enums;

public enum HospitalDepartment
{
    Emergency,
    InsideCurrentHospital,
    OtherHospitals
}
