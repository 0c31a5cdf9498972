/*
 * Reads per-institution constants from a single row of the SABITLER table, where each constant is
 * a column and the row is picked by SABIT_KURUM_ID. GetAsync does the only database work and keeps
 * each raw value in the memory cache for twenty minutes under a key built from the institution id
 * and the name exactly as given. Every typed getter calls GetAsync and then either returns its
 * default, when the value is null, or converts it with TypeConverter.ConvertTo.
 */
using System;
using System.Threading.Tasks;
using LanroNix.AspNetCore.Hbys.Ef;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.EntityFrameworkCore.Extensions;
using LanroNix.Utils;
using LanroNix.Utils.Converter;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Logging;

namespace LanroNix.AspNetCore.Hbys.Services
{
  internal class ConstantsCoreSvc : IConstantsCoreSvc
  {
    /// <summary>
    /// Lifetime in seconds: 20 * 60 = 1200, so twenty minutes, set as an absolute expiry from the
    /// moment an entry is stored rather than from its last read.
    /// </summary>
    private const int CCacheTimeout = 20 * 60;
    private const string CRootKey = "ConstantsCoreSvc";

    private readonly ILogger<ConstantsCoreSvc> _logger;
    private readonly IMemoryCache _cache;
    private readonly HbysContext _context;

    public ConstantsCoreSvc(ILogger<ConstantsCoreSvc> logger, IMemoryCache cache, HbysContext context)
    {
      _logger = logger;
      _cache = cache;
      _context = context;
    }

    public async Task<object> GetAsync(int institutionId, string name)
    {
      // Example: institution 5 and name "smtp_port" give the key
      // "ConstantsCoreSvc_Get_5_smtp_port". The key keeps the name's original casing, so
      // "Smtp_Port" and "smtp_port" are cached separately even though both read the same column.
      string key = $"{CRootKey}_Get_{institutionId}_{name}";
      if (!_cache.TryGetValue(key, out object re))
      {
        Assertions.AssertSqlInjection(name);
        // The name becomes a quoted, upper-cased column identifier in the SQL text, because
        // identifiers cannot be bound as parameters; only the institution id is bound. For
        // "smtp_port" the query selects "SMTP_PORT".
        string rawSql = "select \"" + name.ToUpperInvariant() + "\" from \"SABITLER\" where \"SABIT_KURUM_ID\" = :p_sabit_kurum_id";
        re = await _context.Database.SqlScalarAsync(rawSql, new[] { ":p_sabit_kurum_id" }, institutionId);
        // A null result is stored like any other value, and TryGetValue then finds it, so a
        // missing constant is not queried again until the entry expires.
        _cache.Set(key, re, DateTime.Now.AddSeconds(CCacheTimeout));
        _logger.LogDebug(key + " read from db.");
      }
      else
        _logger.LogDebug(key + " read from cache.");
      return re;
    }

    public async Task<string> GetAsStringAsync(int institutionId, string name)
    {
      return await GetAsStringAsync(institutionId, name, null);
    }

    /// <summary>
    /// Each typed overload follows this pattern: a null value returns the supplied default, and
    /// anything else is handed to TypeConverter.ConvertTo. The short overloads pass null, false, 0,
    /// 0L or 0 as that default.
    /// </summary>
    public async Task<string> GetAsStringAsync(int institutionId, string name, string defaultValue)
    {
      object value = await GetAsync(institutionId, name);
      return value == null ? defaultValue : TypeConverter.ConvertTo<string>(value);
    }

    public async Task<bool> GetAsBooleanAsync(int institutionId, string name)
    {
      return await GetAsBooleanAsync(institutionId, name, false);
    }

    public async Task<bool> GetAsBooleanAsync(int institutionId, string name, bool defaultValue)
    {
      object value = await GetAsync(institutionId, name);
      return value == null ? defaultValue : TypeConverter.ConvertTo<bool>(value);
    }

    public async Task<int> GetAsIntAsync(int institutionId, string name)
    {
      return await GetAsIntAsync(institutionId, name, 0);
    }

    public async Task<int> GetAsIntAsync(int institutionId, string name, int defaultValue)
    {
      object value = await GetAsync(institutionId, name);
      return value == null ? defaultValue : TypeConverter.ConvertTo<int>(value);
    }

    public async Task<long> GetAsLongAsync(int institutionId, string name)
    {
      return await GetAsLongAsync(institutionId, name, 0L);
    }

    public async Task<long> GetAsLongAsync(int institutionId, string name, long defaultValue)
    {
      object value = await GetAsync(institutionId, name);
      return value == null ? defaultValue : TypeConverter.ConvertTo<long>(value);
    }

    public async Task<double> GetAsDoubleAsync(int institutionId, string name)
    {
      return await GetAsDoubleAsync(institutionId, name, 0);
    }

    public async Task<double> GetAsDoubleAsync(int institutionId, string name, double defaultValue)
    {
      object value = await GetAsync(institutionId, name);
      return value == null ? defaultValue : TypeConverter.ConvertTo<double>(value);
    }

    public async Task<DateTime> GetAsDateTimeAsync(int institutionId, string name)
    {
      // new DateTime() is DateTime.MinValue, the default returned when the constant is null.
      return await GetAsDateTimeAsync(institutionId, name, new DateTime());
    }

    public async Task<DateTime> GetAsDateTimeAsync(int institutionId, string name, DateTime defaultValue)
    {
      object value = await GetAsync(institutionId, name);
      return value == null ? defaultValue : TypeConverter.ConvertTo<DateTime>(value);
    }
  }
}
