/*
 * Declares patient reference values on top of the shared ICommonSvc contract. It adds listing per
 * pre-registration, rule settings, an add-or-update call, and typed reads of reference values for
 * vitals and scores under a RuleType.
 */
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Ef.Entities.Enums;
using Response = Lanronix.SivitCare.Api.Model.Dto.Response;

namespace Lanronix.SivitCare.Api.Services.Contracts;
/// <summary>
/// Inherits the common members typed on PatientReferenceReq and the aliased
/// Response.PatientReferenceRes.
/// </summary>
public interface IPatientReferenceSvc : ICommonSvc<PatientReferenceReq, Response.PatientReferenceRes>
{
    Task<StatusDto<IEnumerable<Response.PatientReferenceRes>>> GetByPreRegisterIdAsync(int preRegisterId);

    Task<StatusDto<List<PatienReferenceRuleSettingsDto>>> GetReferenceSettings(int preRegisterId);
    /// <summary>
    /// Returns the settings for a single RuleType, as opposed to the full list above.
    /// </summary>
    Task<StatusDto<PatienReferenceRuleSettingsDto>> GetReferenceSettingsByRule(int preRegisterId, RuleType rule);

    /// <summary>
    /// One call covers both insert and update for a PatientReferenceReq.
    /// </summary>
    Task<StatusDto<Response.PatientReferenceRes>> AddOrUpdateAsync(PatientReferenceReq request);

    /// <summary>
    /// Returns a nullable value without a StatusDto wrapper. The second overload adds a
    /// PriorityType.
    /// </summary>
    Task<PatientReferenceValueDto?> GetVitalValue(int preRegisterId, VitalDefType vitalDef, RuleType rule);
    Task<PatientReferenceValueDto?> GetVitalValue(int preRegisterId, VitalDefType vitalDef, RuleType rule, PriorityType priorityType);

    /// <summary>
    /// Mirrors the vital lookups but is keyed by ScoreType, again with an optional PriorityType
    /// overload.
    /// </summary>
    Task<PatientReferenceValueDto?> GetScoreValue(int preRegisterId, ScoreType scoreType, RuleType rule);
    Task<PatientReferenceValueDto?> GetScoreValue(int preRegisterId, ScoreType scoreType, RuleType rule, PriorityType priorityType);
}
