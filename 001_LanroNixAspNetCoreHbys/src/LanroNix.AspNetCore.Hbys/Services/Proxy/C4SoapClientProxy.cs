/*
 * Wraps a C4SoapClient so that its lookups are answered from an in-memory cache for 20 minutes
 * after the first remote call. The constructor binds server settings from configuration and builds
 * the single inner client. Each lookup method builds a key from a fixed prefix and its arguments
 * and checks the cache. On a miss it calls the inner client and stores the result.
 * TestServiceAsync is passed straight through, and Dispose releases the inner client.
 */
using LanroNix.AspNetCore.Hbys.Options;
using LanroNix.C4Client;
using LanroNix.C4Client.Dto;
using LanroNix.Model.Enums;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;

namespace LanroNix.AspNetCore.Hbys.Services.Proxy;

/// <summary>
/// C4SoapClient'ı cachleme alır. 
/// </summary>
internal class C4SoapClientProxy : IC4SoapClient, IDisposable
{
    private const int CCacheTimeout = 1200; //in seconds
    private const string CRootKey = "C4ProxyClient";
    private readonly IMemoryCache _cache;
    private readonly IC4SoapClient _client;
    private readonly ILogger<C4SoapClientProxy> _logger;

    public C4SoapClientProxy(ILoggerFactory loggerFactory, IConfiguration configuration, IMemoryCache cache)
    {
        _cache = cache;
        _logger = loggerFactory.CreateLogger<C4SoapClientProxy>();
        
        C4ServerOptions serverOptions = new();
        // Reads the LanroNix:Hbys:C4Server section; keys absent from configuration leave their
        // properties null and Port 0, and those values go to the client unchanged.
        configuration.GetSection("LanroNix:Hbys:C4Server").Bind(serverOptions);

        // The field always holds this concrete C4SoapClient, which is what lets Dispose cast it
        // back.
        _client = new C4SoapClient(loggerFactory.CreateLogger<C4SoapClient>(), 
            serverOptions.Username, serverOptions.Password, serverOptions.Host, serverOptions.Port);
    }

    public async Task<C4DataInfoDto> GetConnectionInfoAsync()
    {
        // The C4ProxyClient prefix keeps these keys apart from the other services' entries in the
        // same cache; this overload takes no arguments, so one entry serves all callers.
        var key = $"{CRootKey}_ConnectionInfo";

        if (!_cache.TryGetValue(key, out C4DataInfoDto? value))
        {
            value = await _client.GetConnectionInfoAsync();
            // Whatever the client returns, null included, is stored and then served on later hits
            // until the absolute expiry passes; only hits are logged, not misses.
            _cache.Set(key, value, DateTime.Now.AddSeconds(CCacheTimeout));
        }
        else
        {
            _logger.LogDebug("Connection info read from cache");
        }
        
        return value;
    }

    public async Task<C4DataInfoDto> GetConnectionInfoAsync(RaldezaSchemaType schema)
    {
        var key = $"{CRootKey}_ConnectionInfo_{schema}";

        if (!_cache.TryGetValue(key, out C4DataInfoDto? value))
        {
            value = await _client.GetConnectionInfoAsync(schema);
            _cache.Set(key, value, DateTime.Now.AddSeconds(CCacheTimeout));
        }
        else
        {
            _logger.LogDebug("Connection info read from cache");
        }
        
        return value;
    }

    public async Task<C4DataInfoDto> GetConnectionInfoAsync(int dataIndex, RaldezaSchemaType schema)
    {
        // Both arguments are part of the key, e.g. index 2 with a schema gives
        // C4ProxyClient_ConnectionInfo_2_ followed by the schema's enum name, so each pair is
        // cached separately.
        var key = $"{CRootKey}_ConnectionInfo_{dataIndex}_{schema}";

        if (!_cache.TryGetValue(key, out C4DataInfoDto? value))
        {
            value = await _client.GetConnectionInfoAsync(dataIndex, schema);
            _cache.Set(key, value, DateTime.Now.AddSeconds(CCacheTimeout));
        }
        else
        {
            _logger.LogDebug("Connection info read from cache");
        }
        
        return value;
    }

    public async Task<List<C4ModulInfoDto>> GetModuleInfoAllAsync()
    {
        var key = $"{CRootKey}_ModuleInfo";

        if (!_cache.TryGetValue(key, out List<C4ModulInfoDto>? value))
        {
            // Every caller receives the cached list object itself, so a caller that changes it
            // also changes what later hits return.
            value = await _client.GetModuleInfoAllAsync();
            _cache.Set(key, value, DateTime.Now.AddSeconds(CCacheTimeout));
        }
        else
        {
            _logger.LogDebug("Module info read from cache");
        }
        
        return value;
    }

    public async Task<C4ModulInfoDto?> GetModuleInfoAsync(int moduleCode)
    {
        var key = $"{CRootKey}_ModuleInfo_{moduleCode}";

        if (!_cache.TryGetValue(key, out C4ModulInfoDto? value))
        {
            value = await _client.GetModuleInfoAsync(moduleCode);
            _cache.Set(key, value, DateTime.Now.AddSeconds(CCacheTimeout));
        }
        else
        {
            _logger.LogDebug("Module info read from cache");
        }
        
        return value;
    }

    public async Task<string?> GetModuleUrlDefaultAsync(int moduleCode)
    {
        // The default-page URL and the plain URL use different key stems, so the two results for
        // one module code are cached separately.
        var key = $"{CRootKey}_ModuleUrlDefault_{moduleCode}";

        if (!_cache.TryGetValue(key, out string? value))
        {
            value = await _client.GetModuleUrlDefaultAsync(moduleCode);
            _cache.Set(key, value, DateTime.Now.AddSeconds(CCacheTimeout));
        }
        else
        {
            _logger.LogDebug("Module URL with default page read from cache");
        }
        
        return value;
    }

    public async Task<string?> GetModuleUrlAsync(int moduleCode)
    {
        var key = $"{CRootKey}_ModuleUrl_{moduleCode}";

        if (!_cache.TryGetValue(key, out string? value))
        {
            value = await _client.GetModuleUrlAsync(moduleCode);
            _cache.Set(key, value, DateTime.Now.AddSeconds(CCacheTimeout));
        }
        else
        {
            _logger.LogDebug("Module URL read from cache");
        }
        
        return value;
    }

    public async Task<string> GetKurumKoduAsync()
    {
        var key = $"{CRootKey}_KurumKodu";

        if (!_cache.TryGetValue(key, out string? value))
        {
            value = await _client.GetKurumKoduAsync();
            _cache.Set(key, value, DateTime.Now.AddSeconds(CCacheTimeout));
        }
        else
        {
            _logger.LogDebug("Institution code read from cache");
        }
        
        return value;
    }

    public async Task<string> GetCultureAsync()
    {
        var key = $"{CRootKey}_Culture";

        if (!_cache.TryGetValue(key, out string? value))
        {
            value = await _client.GetCultureAsync();
            _cache.Set(key, value, DateTime.Now.AddSeconds(CCacheTimeout));
        }
        else
        {
            _logger.LogDebug("Culture read from cache");
        }
        
        return value;
    }

    public async Task<bool> TestServiceAsync()
    {
        // Not cached, so every call goes to the inner client.
        return await _client.TestServiceAsync();
    }

    /// <summary>
    /// Disposes only the inner client; the shared memory cache and its entries are left as they
    /// are.
    /// </summary>
    public void Dispose()
    {
        _logger.LogDebug("C4 proxy client has been disposed!");
        ((C4SoapClient)_client).Dispose();
    }
}
