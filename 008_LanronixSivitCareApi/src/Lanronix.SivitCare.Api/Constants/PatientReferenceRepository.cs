/*
 * Default adult threshold table for clinical alert rules. GetPatientReferences pairs each rule
 * with a measured vital sign or a score, a limit value and a comparison operator, built through
 * the two small factory helpers. Vital entries carry the operator they are given. Score entries
 * always compare with greater-than-or-equal and carry a priority level instead.
 */
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Constants;

/// <summary>
/// Hastaya özel referans aralığı (YB_HASTA_REFERANS_ARALIK) girilmemiş kurallar için varsayılan (erişkin) sınır değerleri.
/// RulesSvc ve ScoreSvc'nin sorduğu kural/vital/skor ikilileri.
/// </summary>
public static class PatientReferenceRepository
{
    /// <summary>
    /// The expression body builds a new list on every call. A caller that edits or sorts its copy
    /// does not affect other callers.
    /// </summary>
    public static List<PatientReferenceValueDto> GetPatientReferences() => new()
    {
        Vital(RuleType.Leukocytosis, VitalDefType.Wbc, 11, PatientReferenceOperator.GreaterThan),
        Vital(RuleType.Leukopenia, VitalDefType.Wbc, 4, PatientReferenceOperator.LessThan),
        Vital(RuleType.Hypoglycaemia, VitalDefType.Glucose, 70, PatientReferenceOperator.LessThan),
        Vital(RuleType.Hyperglycaemia, VitalDefType.Glucose, 180, PatientReferenceOperator.GreaterThan),
        Vital(RuleType.Tachycardia, VitalDefType.Hr, 100, PatientReferenceOperator.GreaterThan),
        Vital(RuleType.Bradycardia, VitalDefType.Hr, 60, PatientReferenceOperator.LessThan),
        Vital(RuleType.BreathingLow, VitalDefType.Resp, 12, PatientReferenceOperator.LessThan),
        Vital(RuleType.BreathingHigh, VitalDefType.Resp, 20, PatientReferenceOperator.GreaterThan),
        Vital(RuleType.Hypoxia, VitalDefType.Spo2, 90, PatientReferenceOperator.LessThan),
        Vital(RuleType.Hypercapnia, VitalDefType.Petco2, 45, PatientReferenceOperator.GreaterThan),
        Vital(RuleType.Acidosis, VitalDefType.Bd, -2, PatientReferenceOperator.LessThan),
        Vital(RuleType.Alkalosis, VitalDefType.Bd, 2, PatientReferenceOperator.GreaterThan),
        Vital(RuleType.HyperTension, VitalDefType.AbpS, 140, PatientReferenceOperator.GreaterThan),
        Vital(RuleType.HyperTension, VitalDefType.AbpD, 90, PatientReferenceOperator.GreaterThan),
        Vital(RuleType.HypoTension, VitalDefType.AbpS, 90, PatientReferenceOperator.LessThan),
        Vital(RuleType.HypoTension, VitalDefType.AbpD, 60, PatientReferenceOperator.LessThan),
        Vital(RuleType.Hypothermia, VitalDefType.Temp, 36, PatientReferenceOperator.LessThan),
        Vital(RuleType.Hyperthermia, VitalDefType.Temp, 38, PatientReferenceOperator.GreaterThan),
        Score(RuleType.Apach, ScoreType.ApacheIIScore, 25, PriorityType.HighRisk),
        Score(RuleType.Apach, ScoreType.ApacheIIScore, 15, PriorityType.Suspicious)
    };

    /// <summary>
    /// Only VitalDef is set on these entries. Score and PriorityType keep their defaults.
    /// </summary>
    private static PatientReferenceValueDto Vital(RuleType rule, VitalDefType vital, double value, PatientReferenceOperator op) =>
        new() { Rule = rule, VitalDef = vital, Value = value, Operator = op };

    /// <summary>
    /// Only Score and PriorityType are set on these entries, and VitalDef keeps its default. The
    /// operator is fixed at GreaterThanOrEqual, so the limit itself counts as reached.
    /// </summary>
    private static PatientReferenceValueDto Score(RuleType rule, ScoreType score, double value, PriorityType priority) =>
        new() { Rule = rule, Score = score, Value = value, PriorityType = priority, Operator = PatientReferenceOperator.GreaterThanOrEqual };
}
