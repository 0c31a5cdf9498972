/*
 * Declares the per-institution read and write contract for program constants, where every call
 * names the institution explicitly. Each typed getter comes in a pair: one takes only the
 * institution and name, and the other adds a default of the same type. Each setter takes a typed
 * value together with a description.
 */
using LanroNix.AspNetCore.Hbys.Ef.Entities;

namespace LanroNix.AspNetCore.Hbys.Services.Contracts;

/// <summary>
/// Program sabitleri (PROGRAM_SABITLERI): verilen kurumun parametre değerlerini okur ve yazar.
/// </summary>
public interface IProgramConstantsCoreSvc
{
    Task<ProgramSabiti> GetAsync(int institutionId, string name);

    Task<string?> GetAsStringAsync(int institutionId, string name);
    Task<string?> GetAsStringAsync(int institutionId, string name, string defaultValue);

    Task<bool> GetAsBooleanAsync(int institutionId, string name);
    Task<bool> GetAsBooleanAsync(int institutionId, string name, bool defaultValue);

    Task<int> GetAsIntAsync(int institutionId, string name);
    Task<int> GetAsIntAsync(int institutionId, string name, int defaultValue);

    Task<long> GetAsLongAsync(int institutionId, string name);
    Task<long> GetAsLongAsync(int institutionId, string name, long defaultValue);

    Task<double> GetAsDoubleAsync(int institutionId, string name);
    Task<double> GetAsDoubleAsync(int institutionId, string name, double defaultValue);

    Task<DateTime> GetAsDateTimeAsync(int institutionId, string name);
    Task<DateTime> GetAsDateTimeAsync(int institutionId, string name, DateTime defaultValue);

    /// <summary>
    /// The six setter overloads cover the same six value types as the getters (string, bool, int,
    /// long, double, DateTime), and a description is passed with every write.
    /// </summary>
    Task SetAsync(int institutionId, string name, string value, string description);
    Task SetAsync(int institutionId, string name, bool value, string description);
    Task SetAsync(int institutionId, string name, int value, string description);
    Task SetAsync(int institutionId, string name, long value, string description);
    Task SetAsync(int institutionId, string name, double value, string description);
    Task SetAsync(int institutionId, string name, DateTime value, string description);
}
