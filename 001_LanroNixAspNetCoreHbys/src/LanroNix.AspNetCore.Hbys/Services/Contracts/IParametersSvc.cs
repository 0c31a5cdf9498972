using System;
using System.Threading.Tasks;

namespace LanroNix.AspNetCore.Hbys.Services.Contracts;

/// <summary>
/// Configuration values read from the database by name, kept apart from the institution parameters
/// in IConstantsSvc. This interface has no untyped GetAsync.
/// </summary>
public interface IParametersSvc
{
    /// <summary>
    /// Veri tabanından yapılandırma değrlerini string olarak getirir
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    Task<string> GetAsStringAsync(string name);

    /// <summary>
    /// Veri tabanından yapılandırma değrlerini string olarak getirir
    /// </summary>
    /// <param name="name"></param>
    /// <param name="defaultValue">Varsayılan değer</param>
    /// <returns></returns>
    Task<string> GetAsStringAsync(string name, string defaultValue);

    /// <summary>
    /// Veri tabanından yapılandırma değrlerini boolean olarak getirir
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    Task<bool> GetAsBooleanAsync(string name);

    /// <summary>
    /// Veri tabanından yapılandırma değrlerini boolean olarak getirir
    /// </summary>
    /// <param name="name"></param>
    /// <param name="defaultValue">Varsayılan değer</param>
    /// <returns></returns>
    Task<bool> GetAsBooleanAsync(string name, bool defaultValue);

    /// <summary>
    /// Veri tabanından yapılandırma değrlerini int olarak getirir
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    Task<int> GetAsIntAsync(string name);

    /// <summary>
    /// Veri tabanından yapılandırma değrlerini int olarak getirir
    /// </summary>
    /// <param name="name"></param>
    /// <param name="defaultValue">Varsayılan değer</param>
    /// <returns></returns>
    Task<int> GetAsIntAsync(string name, int defaultValue);

    /// <summary>
    /// Veri tabanından yapılandırma değrlerini long olarak getirir
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    Task<long> GetAsLongAsync(string name);

    /// <summary>
    /// Veri tabanından yapılandırma değrlerini long olarak getirir
    /// </summary>
    /// <param name="name"></param>
    /// <param name="defaultValue">Varsayılan değer</param>
    /// <returns></returns>
    Task<long> GetAsLongAsync(string name, long defaultValue);

    /// <summary>
    /// Veri tabanından yapılandırma değrlerini double olarak getirir
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    Task<double> GetAsDoubleAsync(string name);

    /// <summary>
    /// Veri tabanından yapılandırma değrlerini double olarak getirir
    /// </summary>
    /// <param name="name"></param>
    /// <param name="defaultValue">Varsayılan değer</param>
    /// <returns></returns>
    Task<double> GetAsDoubleAsync(string name, double defaultValue);

    /// <summary>
    /// Veri tabanından yapılandırma değrlerini DateTime olarak getirir
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    Task<DateTime> GetAsDateTimeAsync(string name);

    /// <summary>
    /// Veri tabanından yapılandırma değrlerini DateTime olarak getirir
    /// </summary>
    /// <param name="name"></param>
    /// <param name="defaultValue">Varsayılan değer</param>
    /// <returns></returns>
    Task<DateTime> GetAsDateTimeAsync(string name, DateTime defaultValue);
}
