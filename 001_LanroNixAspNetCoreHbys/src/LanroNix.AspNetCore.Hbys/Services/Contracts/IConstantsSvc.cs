using System;
using System.Threading.Tasks;

namespace LanroNix.AspNetCore.Hbys.Services.Contracts;

/// <summary>
/// Institution parameters are looked up by name only. Unlike IConstantsCoreSvc, no institution id
/// is passed, so the implementation decides which institution applies.
/// </summary>
public interface IConstantsSvc
{
    /// <summary>
    /// Veri tabanından kurum paremetre değrlerini getirir
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    Task<object> GetAsync(string name);

    /// <summary>
    /// Veri tabanından kurum paremetre değrlerini string olarak getirir
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    Task<string> GetAsStringAsync(string name);

    /// <summary>
    /// Veri tabanından kurum paremetre değrlerini string olarak getirir
    /// </summary>
    /// <param name="name"></param>
    /// <param name="defaultValue">Varsayılan değer</param>
    /// <returns></returns>
    Task<string> GetAsStringAsync(string name, string defaultValue);

    /// <summary>
    /// Veri tabanından kurum paremetre değrlerini boolean olarak getirir
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    Task<bool> GetAsBooleanAsync(string name);

    /// <summary>
    /// Veri tabanından kurum paremetre değrlerini boolean olarak getirir
    /// </summary>
    /// <param name="name"></param>
    /// <param name="defaultValue">Varsayılan değer</param>
    /// <returns></returns>
    Task<bool> GetAsBooleanAsync(string name, bool defaultValue);

    /// <summary>
    /// Veri tabanından kurum paremetre değrlerini int olarak getirir
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    Task<int> GetAsIntAsync(string name);

    /// <summary>
    /// Veri tabanından kurum paremetre değrlerini int olarak getirir
    /// </summary>
    /// <param name="name"></param>
    /// <param name="defaultValue">Varsayılan değer</param>
    /// <returns></returns>
    Task<int> GetAsIntAsync(string name, int defaultValue);

    /// <summary>
    /// Veri tabanından kurum paremetre değrlerini long olarak getirir
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    Task<long> GetAsLongAsync(string name);

    /// <summary>
    /// Veri tabanından kurum paremetre değrlerini long olarak getirir
    /// </summary>
    /// <param name="name"></param>
    /// <param name="defaultValue">Varsayılan değer</param>
    /// <returns></returns>
    Task<long> GetAsLongAsync(string name, long defaultValue);

    /// <summary>
    /// Veri tabanından kurum paremetre değrlerini double olarak getirir
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    Task<double> GetAsDoubleAsync(string name);

    /// <summary>
    /// Veri tabanından kurum paremetre değrlerini double olarak getirir
    /// </summary>
    /// <param name="name"></param>
    /// <param name="defaultValue">Varsayılan değer</param>
    /// <returns></returns>
    Task<double> GetAsDoubleAsync(string name, double defaultValue);

    /// <summary>
    /// Veri tabanından kurum paremetre değrlerini DateTime olarak getirir
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    Task<DateTime> GetAsDateTimeAsync(string name);

    /// <summary>
    /// Veri tabanından kurum paremetre değrlerini DateTime olarak getirir
    /// </summary>
    /// <param name="name"></param>
    /// <param name="defaultValue">Varsayılan değer</param>
    /// <returns></returns>
    Task<DateTime> GetAsDateTimeAsync(string name, DateTime defaultValue);
}
