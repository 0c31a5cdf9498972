using System.Net.Http;
using System.Threading.Tasks;
using LanroNix.Model.Dto;

namespace LanroNix.AspNetCore.Hbys.Services.Contracts;

/// <summary>
/// Client for the HBYS authentication service. Tokens and module codes travel in the URL path, as
/// the examples show, and every call may throw HttpRequestException.
/// </summary>
public interface IHbysAuthSvc
{
    /// <summary>
    /// HBYS authentuication servis adresi
    /// </summary>
    string BaseAddress { get; }

    /// <summary>
    /// HBYS authentication servis sağlık durumu
    /// </summary>
    /// <example>GET /hbys-auth/healthz</example>
    /// <exception cref="HttpRequestException"></exception>
    /// <returns></returns>
    Task<string> HealthzAsync();

    /// <summary>
    /// HBYS servis versiyon numarasını dönen API
    /// </summary>
    /// <example>GET /hbys-auth/version</example>
    /// <exception cref="HttpRequestException"></exception>
    /// <returns></returns>
    Task<VersionDto> VersionAsync();

    /// <summary>
    /// HBYS servis IAM tokeninin HBYS authentication servisi tarafından kabul edilir olup olmadığını
    /// doğrular. Token sunucuda varsa ve cachelenebiliyorsa 304 HTTP kodu geri döner.
    /// </summary>
    /// <example>GET /hbys-auth/isactive/{token}</example>
    /// <exception cref="HttpRequestException"></exception>
    /// <returns></returns>
    Task<StatusDto> IsActiveAsync(string token);

    /// <summary>
    /// HBYS kullanıcısının, belirtilen modülü kullanma yetkishine sahip olup olmadığını sorgular
    /// </summary>
    /// <param name="token">HBYS servis IAM tokeni</param>
    /// <param name="moduleCode">Yetkinin sorgulanacağı modülün kodu</param>
    /// <example>GET /hbys-auth/usergrantedtomodule/{token}/{moduleCode}</example>
    /// <exception cref="HttpRequestException"></exception>
    /// <returns></returns>
    Task<StatusDto> IsUserGrantedToModuleAsync(string token, int moduleCode);
}
