/*
 * Reads named constant values for an institution given explicitly, either as a raw object or
 * converted to string, bool, int, long, double or DateTime. Each typed getter also has an overload
 * that takes a default value for the same name. IConstantsSvc offers the same getters without the
 * institution id.
 */
using System;
using System.Threading.Tasks;

namespace LanroNix.AspNetCore.Hbys.Services.Contracts;

public interface IConstantsCoreSvc
{
    Task<object> GetAsync(int institutionId, string name);

    Task<string> GetAsStringAsync(int institutionId, string name);
    Task<string> GetAsStringAsync(int institutionId, string name, string defaultValue);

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
}
