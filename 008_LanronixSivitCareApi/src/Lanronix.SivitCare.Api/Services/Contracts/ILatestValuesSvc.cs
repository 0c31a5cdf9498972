/*
 * Keeps the most recent value for a pre-registration, keyed by one of three enums: vital
 * definitions, general latest-value types and scores. Writers call AddOrUpdateAsync, and readers
 * fetch values back as strings or as typed DTO lists.
 */
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.Model.Dto;

namespace Lanronix.SivitCare.Api.Services.Contracts;
public interface ILatestValuesSvc
{
    /// <summary>
    /// The three overloads differ only in the enum that identifies the value, and the value is
    /// always passed as a string.
    /// </summary>
    Task AddOrUpdateAsync(int preRegisterId, string value, VitalDefType vitalType);
    Task AddOrUpdateAsync(int preRegisterId, string value, LatestValueType valueType);
    Task AddOrUpdateAsync(int preRegisterId, string value, ScoreType scoreType);
    Task<string> GetLastValueAsync(int preRegisterId, VitalDefType vitalType);
    Task<string> GetLastValueAsync(int preRegisterId, LatestValueType valueType);
    Task<string> GetLastValueAsync(int preRegisterId, ScoreType scoreType);
    /// <summary>
    /// Takes several vital types in one call and returns bare DTOs, not wrapped in StatusDto like
    /// the two methods below.
    /// </summary>
    Task<IEnumerable<LatestValueDto<VitalDefType>>> GetLastValuesAsync(int preRegisterId, IEnumerable<VitalDefType> vitalType);
    Task<StatusDto<IEnumerable<LatestValueDto<ScoreType>>>> GetLastScoreValuesAsync(int preRegisterId);
    Task<StatusDto<IEnumerable<LatestValueDto<VitalDefType>>>> GetLastVitalValuesAsync(int preRegisterId);
}
