namespace Lanronix.Clinical.Utils.Enums;

/// <summary>
/// The implicit values run 0 to 2. SapsInputDto holds this as nullable, so null is distinct from
/// UnscheduledSurgical.
/// </summary>
public enum TypeOfAdmission
{
    UnscheduledSurgical, //Unscheduled surgical patient
    Medical, //Medical Patient
    ScheduledSurgical//Scheduled surgical patient (non - coronary, non - cardiac, non - emergency Operating Room stay)
}
