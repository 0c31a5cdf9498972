/*
 * Fourteen discharge states are numbered 0 to 13 in declaration order, and InService, at 0, is the
 * default value.
 */
namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum DischargeStatus
{
    InService,
    Healing,
    Death,
    Escaped,
    Improvement,
    AsItStands,
    Referred,
    Permitted,
    DischargePreparation,
    WithOwnRequest,
    Transfer,
    PartialHealing,
    DischargedByCourtDecision,
    DischargedWithTreatmentRejection
}
