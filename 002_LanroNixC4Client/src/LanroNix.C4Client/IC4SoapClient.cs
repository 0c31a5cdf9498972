using LanroNix.C4Client.Dto;
using LanroNix.Model.Enums;

namespace LanroNix.C4Client;

/// <summary>
/// C4 sunucusundan bağlantı, kurum, kültür ve modül bilgilerini alan istemci.
/// </summary>
public interface IC4SoapClient
{
    /// <summary>Veri indeksi 0, şema Default için bağlantı bilgisi.</summary>
    Task<C4DataInfoDto> GetConnectionInfoAsync();

    /// <summary>Veri indeksi 0 ve verilen şema için bağlantı bilgisi.</summary>
    Task<C4DataInfoDto> GetConnectionInfoAsync(RaldezaSchemaType schema);

    /// <summary>Verilen veri indeksi ve şema için bağlantı bilgisi.</summary>
    Task<C4DataInfoDto> GetConnectionInfoAsync(int dataIndex, RaldezaSchemaType schema);

    /// <summary>
    /// Empty, never null, when the server returns no modules.
    /// </summary>
    Task<List<C4ModulInfoDto>> GetModuleInfoAllAsync();

    /// <summary>Modül tanımlı değilse null.</summary>
    Task<C4ModulInfoDto?> GetModuleInfoAsync(int moduleCode);

    /// <summary>Modülün adresi ile varsayılan sayfası; modül tanımlı değilse null.</summary>
    Task<string?> GetModuleUrlDefaultAsync(int moduleCode);

    /// <summary>Modülün adresi; modül tanımlı değilse null.</summary>
    Task<string?> GetModuleUrlAsync(int moduleCode);

    /// <summary>
    /// Institution code from data index 0 and the Default schema; null when the server has no such
    /// entry.
    /// </summary>
    Task<string> GetKurumKoduAsync();

    Task<string> GetCultureAsync();

    /// <summary>
    /// Returns the server's answer; a failed call throws.
    /// </summary>
    Task<bool> TestServiceAsync();
}
