/*
 * Values 0 to 3 with IsolatedCabg first, so an unset value means IsolatedCabg.
 */
namespace Lanronix.Clinical.Utils.Enums;

public enum WeightOfIntervention
{
    IsolatedCabg,
    SingleNonCabg,
    TwoProcedures,
    ThreeProcedures
}
