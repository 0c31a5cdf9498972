/*
 * Two categories, 0 and 1; an unset value defaults to InternalPatient.
 */
namespace Lanronix.Clinical.Utils.Enums;

public enum ClinicalCategory
{
   InternalPatient=0,
   Other=1
}
