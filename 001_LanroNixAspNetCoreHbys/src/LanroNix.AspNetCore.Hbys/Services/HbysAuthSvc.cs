/*
 * Client for the auth API found under the gateway's "auth/" path. Before calls that need a
 * session, ServiceCheck marks the status FailedDependency if the health endpoint does not answer
 * "Healthy" or the reported version is below the minimum. Both the health text and the version are
 * fetched once per instance and then memoized. Module-permission answers are cached for 120
 * seconds per module and token. Each request sets the bearer token on the shared HttpClient's
 * default headers, and Dispose releases that client.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using LanroNix.AspNetCore.Extensions;
using LanroNix.AspNetCore.Hbys.Options;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using LanroNix.Utils;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;

namespace LanroNix.AspNetCore.Hbys.Services
{
  internal class HbysAuthSvc : IHbysAuthSvc, IDisposable
  {
    /// <summary>
    /// Seconds a successful module-permission answer stays cached.
    /// </summary>
    private const int CCacheTimeout = 120;

    private const string CVersion = "v1";
    private readonly VersionDto _minVersion = new VersionDto("1.1.2.178");

    private const string CHealthUrl = "healthz";
    private const string CGenericUrl = "api/v1/generic";
    private const string CSessionUrl = "api/v1/session";
    private const string CUserUrl = "api/v1/user";

    private readonly string _baseAddress;
    private readonly HttpClient _client;
    private readonly ILogger<HbysAuthSvc> _logger;
    private readonly IMemoryCache _cache;

    private VersionDto _apiVer;
    private string _healthy;

    public VersionDto ApiVersion => _apiVer ?? (_apiVer = VersionAsync().Result);
    /// <summary>
    /// If the request throws, _healthy stays null and the next read tries again. Any text that is
    /// received is kept, even when it is not "Healthy".
    /// </summary>
    public string Healthy => _healthy ?? (_healthy = HealthzAsync().Result);
    public string BaseAddress => _baseAddress;

    public HbysAuthSvc(ILogger<HbysAuthSvc> logger, IOptions<HbysOptions> options, IMemoryCache cache)
    {
      _logger = logger;
      _cache = cache;
      
      _baseAddress = Url.Combine(options.Value.GatewayUrl, "auth");
      if (!_baseAddress.EndsWith("/"))
        _baseAddress += "/";
      // new TimeSpan(0, 0, 10) is a ten-second limit per request.
      _client = new HttpClient()
      {
        BaseAddress = new Uri(_baseAddress),
        Timeout = new TimeSpan(0, 0, 10)
      };
      _logger.LogDebug("Created for working at this url " + _baseAddress);
    }

    public void Dispose()
    {
      _client?.Dispose();
      _logger.LogDebug("Disposed!");
    }

    private StatusDto HealthCheck(StatusDto statusDto)
    {
      try
      {
        // An exact, case-sensitive comparison against the response body of the health endpoint.
        if (!"Healthy".Equals(Healthy))
          statusDto.Set(System.Net.HttpStatusCode.FailedDependency, $"Auth API not healthy. Server address is {_baseAddress}\n Response Text is {_healthy}");
      }
      catch (Exception ex)
      {
        // A timeout or connection error, raised while reading Healthy, is recorded here instead of
        // propagating.
        statusDto.Set(System.Net.HttpStatusCode.FailedDependency, $"Auth API not working. Server address is {_baseAddress}\n Error Message is {ex.Message}");
      }
      return statusDto;
    }
    
    private StatusDto VersionCheck(StatusDto statusDto)
    {
      // Nothing is caught here, so an exception from the first version request reaches the caller.
      if (ApiVersion.CompareTo(_minVersion) < 0)
        statusDto.Set(System.Net.HttpStatusCode.FailedDependency, $"Running Auth API not supported. Supported minimum version is {_minVersion.VersionStr}. You have to upgrade \"Auth API\" firstly.");
      return statusDto;
    }

    private StatusDto ServiceCheck(StatusDto statusDto)
    {
      // The version is only requested when the health check left the status successful.
      if (!HealthCheck(statusDto).IsSuccess)
        return statusDto;

      if (!VersionCheck(statusDto).IsSuccess)
        return statusDto;
      
      return statusDto;
    }


    public async Task<string> HealthzAsync()
    {
      HttpResponseMessage response = await _client.GetAsync(CHealthUrl);
      return await response.Content.ReadAsStringAsync();
    }

    public async Task<VersionDto> VersionAsync()
    {
      string url = CGenericUrl + "/version";
      HttpResponseMessage response = await _client.GetAsync(url);
      if (!response.IsSuccessStatusCode)
      {
        _logger.LogError(response.Content.ReadAsStringAsync().Result);
        return new VersionDto("0.0.0.0");
      }
      string json = await response.Content.ReadAsStringAsync();
      return JsonConvert.DeserializeObject<VersionDto>(json);
    }

    public async Task<StatusDto> IsActiveAsync(string token)
    {
      var status = new StatusDto();
      if (!ServiceCheck(status).IsSuccess)
        return status;

      string url = CSessionUrl + "/isActive";
      // The header is removed first because Add would otherwise append a second Authorization
      // value to the shared default headers.
      _client.DefaultRequestHeaders.Remove("Authorization");
      _client.DefaultRequestHeaders.Add("Authorization", "bearer " + token);
      HttpResponseMessage response = await _client.GetAsync(url);
      _logger.LogDebug($"HTTP Request {_baseAddress}{url}\nStatus Code: {response.StatusCode}");
      if (!response.IsSuccessStatusCode)
        _logger.LogError(response.Content.ReadAsStringAsync().Result);
      status.Set(response);
      return status;
    }

    public async Task<StatusDto> IsUserGrantedToModuleAsync(string token, int moduleCode)
    {
      // Hashing makes the key a fixed-length digest of the module code and token, so the token
      // itself does not appear in the key.
      string cachekey = LanronixCrypto.Sha1($"HbysAuthSvc_{moduleCode}_{token}");
      if (!_cache.TryGetValue(cachekey, out StatusDto status))
      {
        status = new StatusDto();
        if (!ServiceCheck(status).IsSuccess)
          return status;

        string url = $"{CUserUrl}/current/permission/module/{moduleCode}";
        _client.DefaultRequestHeaders.Remove("Authorization");
        _client.DefaultRequestHeaders.Add("Authorization", "bearer " + token);
        HttpResponseMessage response = await _client.GetAsync(url);
        _logger.LogDebug($"HTTP Request {_baseAddress}{url}\nModule Code: {moduleCode}\nStatus Code: {response.StatusCode}");
        // Only successful responses are cached, so a denied or failed check is asked of the server
        // again on the next call.
        if (!response.IsSuccessStatusCode)
          _logger.LogError(response.Content.ReadAsStringAsync().Result);
        else
          _cache.Set(cachekey, status, DateTime.Now.AddSeconds(CCacheTimeout));
        status.Set(response);
        
        _logger.LogDebug("User module grand read from server!");
      }
      else
      {
        _logger.LogDebug("User module grand read from cache!");
      }

      return status;
    }
  }
}
