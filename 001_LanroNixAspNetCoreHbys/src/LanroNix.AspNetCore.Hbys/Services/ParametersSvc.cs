/*
 * Reads named parameters from the Parametreler table through an in-memory cache and returns them
 * as strings or converted to bool, int, long, double or DateTime. Every typed getter goes through
 * the string lookup with a null default. It then uses its own default when the text is null or
 * whitespace, and otherwise converts the text with ConvertTo. The string lookup is the only place
 * that touches the database or the cache, so its key format and expiry govern all reads.
 */
using LanroNix.AspNetCore.Hbys.Ef;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Utils.Converter;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Logging;

namespace LanroNix.AspNetCore.Hbys.Services;

internal class ParametersSvc : IParametersSvc
{
    /// <summary>
    /// Absolute lifetime of each cached entry: 1200 seconds, or 20 minutes, counted from when the
    /// entry was stored.
    /// </summary>
    private const int CCacheTimeout = 1200; //in seconds
    private const string CRootKey = nameof(ParametersSvc);
    private readonly ILogger<ParametersSvc> _logger;
    private readonly IMemoryCache _cache;
    private readonly HbysContext _context;

    public ParametersSvc(ILogger<ParametersSvc> logger, IMemoryCache cache, HbysContext context)
    {
        _logger = logger;
        _cache = cache;
        _context = context;
    }

    public async Task<string?> GetAsStringAsync(string name)
    {
        return await GetAsStringAsync(name, null);
    }

    public async Task<string?> GetAsStringAsync(string name, string defaultValue)
    {
        // The key is the root plus the name, e.g. name "A" gives "ParametersSvc_Get_A"; the key is
        // an exact string, so names differing only in case get separate entries.
        var key = $"{CRootKey}_Get_{name}";

        if (!_cache.TryGetValue(key, out string? value))
        {
            //cache'de kayıt yok ise db den alınır.
            string? dbValue = await _context.Parametreler
                    .AsNoTracking()
                    .Where(p => p.Ad == name)
                    .Select(p => p.Deger)
                    .FirstOrDefaultAsync();

            // A blank or missing database value is replaced by the caller's default before
            // caching, and a null result is cached as well. TryGetValue then finds that entry, so
            // until it expires later calls return the stored value without querying the database
            // or applying their own default.
            value = string.IsNullOrWhiteSpace(dbValue) ? defaultValue : dbValue;

            //cache'a at
            _cache.Set(key, value, DateTime.Now.AddSeconds(CCacheTimeout));
            _logger.LogDebug("{key} read from db.", key);
        }
        else
        {
            //cache den alındı
            _logger.LogDebug("{key} read from cache.", key);
        }

        return value;
    }

    public async Task<bool> GetAsBooleanAsync(string name)
    {
        return await GetAsBooleanAsync(name, false);
    }

    public async Task<bool> GetAsBooleanAsync(string name, bool defaultValue)
    {
        string? value = await GetAsStringAsync(name);
        return string.IsNullOrWhiteSpace(value) ? defaultValue : value.ConvertTo<bool>();
    }

    public async Task<int> GetAsIntAsync(string name)
    {
        return await GetAsIntAsync(name, 0);
    }

    public async Task<int> GetAsIntAsync(string name, int defaultValue)
    {
        string? value = await GetAsStringAsync(name);
        return string.IsNullOrWhiteSpace(value) ? defaultValue : value.ConvertTo<int>();
    }

    public async Task<long> GetAsLongAsync(string name)
    {
        return await GetAsLongAsync(name, 0);
    }

    public async Task<long> GetAsLongAsync(string name, long defaultValue)
    {
        string? value = await GetAsStringAsync(name);
        return string.IsNullOrWhiteSpace(value) ? defaultValue : value.ConvertTo<long>();
    }

    public async Task<double> GetAsDoubleAsync(string name)
    {
        return await GetAsDoubleAsync(name, 0);
    }

    public async Task<double> GetAsDoubleAsync(string name, double defaultValue)
    {
        string? value = await GetAsStringAsync(name);
        return string.IsNullOrWhiteSpace(value) ? defaultValue : value.ConvertTo<double>();
    }

    public async Task<DateTime> GetAsDateTimeAsync(string name)
    {
        return await GetAsDateTimeAsync(name, default);
    }

    public async Task<DateTime> GetAsDateTimeAsync(string name, DateTime defaultValue)
    {
        string? value = await GetAsStringAsync(name);
        return string.IsNullOrWhiteSpace(value) ? defaultValue : value.ConvertTo<DateTime>();
    }
}
