/*
 * Evaluation is pinned to 4, so 3 has no name after NurseActivity at 2.
 */
namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum NcpConstType
{
    NursingProblems,
    ExpectedResult,
    NurseActivity,
    Evaluation = 4
}
