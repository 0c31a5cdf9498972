namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum CareLevelRuleType
{
    AfterSurgey,
    HeartOrNervousSystem,
    Complication,
    Ventilation,
    Poisoning,
    OrganDisorder,
    LifeThreat,
    HelpArds,
    InvasiveVentilation,
    Bleeding,
    Immunosuppression,
    MultipleTrauma,
    SevereInfection,
    PregnancyComplication,
    Hemothorax
}
