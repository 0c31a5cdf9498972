/*
 * Reads and writes per-institution program constants stored as ProgramSabiti rows, keyed by
 * institution id and parameter name. GetAsync is the single read path: it caches the whole row, or
 * null when none matches, for 20 minutes in an in-memory cache. The string getters take
 * ParametreDeger from that row. The typed getters convert that text with ConvertTo and use their
 * default when it is null or whitespace. SetAsync updates or inserts a row; on update it saves and
 * then evicts the cached entry so the next read reloads it.
 */
using LanroNix.AspNetCore.Hbys.Ef;
using LanroNix.AspNetCore.Hbys.Ef.Entities;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Utils.Converter;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Logging;

namespace LanroNix.AspNetCore.Hbys.Services;

internal class ProgramConstantsCoreSvc : IProgramConstantsCoreSvc
{
    private const int CCacheTimeout = 1200; //in seconds
    private const string CRootKey = nameof(ProgramConstantsCoreSvc);
    private readonly ILogger<ProgramConstantsCoreSvc> _logger;
    private readonly IMemoryCache _cache;
    private readonly HbysContext _context;

    public ProgramConstantsCoreSvc(ILogger<ProgramConstantsCoreSvc> logger, IMemoryCache cache, HbysContext context)
    {
        _logger = logger;
        _cache = cache;
        _context = context;
    }

    /// <summary>
    /// Shared by the read path and SetAsync so that eviction removes the same entry reads fill;
    /// e.g. institution 7 and name "X" give "ProgramConstantsCoreSvc_Get_7_X".
    /// </summary>
    private static string GetCacheKey(int institutionId, string name) => $"{CRootKey}_Get_{institutionId}_{name}";

    public async Task<ProgramSabiti> GetAsync(int institutionId, string name)
    {
        var key = GetCacheKey(institutionId, name);

        // A cached null is still found by TryGetValue, so a name with no row is not queried again
        // until the entry expires. Every caller receives the cached entity object itself, so a
        // change a caller makes to it is seen by later cache hits.
        if (!_cache.TryGetValue(key, out ProgramSabiti? value))
        {
            //cache'de kayıt yok ise db den alınır.
            value = await _context.ProgramSabitleri
                    .AsNoTracking()
                    .Where(p => p.SabitKurumId == institutionId && p.ParametreAdi == name)
                    .FirstOrDefaultAsync();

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

    public async Task<string?> GetAsStringAsync(int institutionId, string name)
    {
        return await GetAsStringAsync(institutionId, name, null);
    }

    public async Task<string?> GetAsStringAsync(int institutionId, string name, string defaultValue)
    {
        ProgramSabiti? programSabiti = await GetAsync(institutionId, name);
        // Only a null row or a null ParametreDeger falls back to the default; an empty or
        // whitespace value is returned as is. The default is not cached, since only the row is.
        return programSabiti?.ParametreDeger ?? defaultValue;
    }

    public async Task<bool> GetAsBooleanAsync(int institutionId, string name)
    {
        return await GetAsBooleanAsync(institutionId, name, false);
    }

    public async Task<bool> GetAsBooleanAsync(int institutionId, string name, bool defaultValue)
    {
        string? value = await GetAsStringAsync(institutionId, name);
        // Here whitespace-only text counts as absent, unlike in the string getters.
        return string.IsNullOrWhiteSpace(value) ? defaultValue : value.ConvertTo<bool>();
    }

    public async Task<int> GetAsIntAsync(int institutionId, string name)
    {
        return await GetAsIntAsync(institutionId, name, 0);
    }

    public async Task<int> GetAsIntAsync(int institutionId, string name, int defaultValue)
    {
        string? value = await GetAsStringAsync(institutionId, name);
        return string.IsNullOrWhiteSpace(value) ? defaultValue : value.ConvertTo<int>();
    }

    public async Task<long> GetAsLongAsync(int institutionId, string name)
    {
        return await GetAsLongAsync(institutionId, name, 0);
    }

    public async Task<long> GetAsLongAsync(int institutionId, string name, long defaultValue)
    {
        string? value = await GetAsStringAsync(institutionId, name);
        return string.IsNullOrWhiteSpace(value) ? defaultValue : value.ConvertTo<long>();
    }

    public async Task<double> GetAsDoubleAsync(int institutionId, string name)
    {
        return await GetAsDoubleAsync(institutionId, name, 0);
    }

    public async Task<double> GetAsDoubleAsync(int institutionId, string name, double defaultValue)
    {
        string? value = await GetAsStringAsync(institutionId, name);
        return string.IsNullOrWhiteSpace(value) ? defaultValue : value.ConvertTo<double>();
    }

    public async Task<DateTime> GetAsDateTimeAsync(int institutionId, string name)
    {
        return await GetAsDateTimeAsync(institutionId, name, default);
    }

    public async Task<DateTime> GetAsDateTimeAsync(int institutionId, string name, DateTime defaultValue)
    {
        string? value = await GetAsStringAsync(institutionId, name);
        return string.IsNullOrWhiteSpace(value) ? defaultValue : value.ConvertTo<DateTime>();
    }

    public async Task SetAsync(int institutionId, string name, string value, string description)
    {
        // AsTracking makes the loaded row tracked, so SaveChangesAsync writes the property changes
        // below back as an update.
        ProgramSabiti? existing = await _context.ProgramSabitleri
                .AsTracking()
                .Where(p => p.SabitKurumId == institutionId && p.ParametreAdi == name)
                .FirstOrDefaultAsync();

        if (existing != null)
        {
            existing.ParametreDeger = value;
            existing.ParametreAciklama = description;
            await _context.SaveChangesAsync();
            // Removing the entry after the save succeeds makes the next GetAsync reload the row;
            // without this, readers would keep the old row until the 20-minute expiry. If the save
            // throws, the entry stays.
            _cache.Remove(GetCacheKey(institutionId, name));
            return;
        }

        ProgramSabiti programSabiti = new()
        {
            SabitKurumId = institutionId,
            ParametreAdi = name,
            ParametreDeger = value,
            ParametreAciklama = description
        };

        await _context.ProgramSabitleri.AddAsync(programSabiti);
        await _context.SaveChangesAsync();
    }

    public async Task SetAsync(int institutionId, string name, bool value, string description)
    {
        // The typed overloads turn the value into text with ConvertTo and store it through the
        // string overload, so all writes share one path.
        await SetAsync(institutionId, name, value.ConvertTo<string>(), description);
    }

    public async Task SetAsync(int institutionId, string name, int value, string description)
    {
        await SetAsync(institutionId, name, value.ConvertTo<string>(), description);
    }

    public async Task SetAsync(int institutionId, string name, long value, string description)
    {
        await SetAsync(institutionId, name, value.ConvertTo<string>(), description);
    }

    public async Task SetAsync(int institutionId, string name, double value, string description)
    {
        await SetAsync(institutionId, name, value.ConvertTo<string>(), description);
    }

    public async Task SetAsync(int institutionId, string name, DateTime value, string description)
    {
        await SetAsync(institutionId, name, value.ConvertTo<string>(), description);
    }
}
