/*
 * Ten levels in order, with 0 for Combative through 9 for UnarousableSedation.
 */
namespace Lanronix.Clinical.Utils.Enums;

public enum SedationScale
{
    Combative,
    VeryAgitated,
    Agitated,
    Restless,
    AlertAndCalm,
    Drowsy,
    LightSedation,
    ModerateSedation,
    DeepSedation,
    UnarousableSedation
}
