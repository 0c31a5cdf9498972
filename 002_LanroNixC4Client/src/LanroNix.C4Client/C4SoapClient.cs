/*
 * Wraps the C4 SOAP service behind IC4SoapClient. One ChannelFactory is built in the constructor
 * from host, port and optional Basic credentials, and every call shares it. Each query builds a
 * C4BaseGiris request and sends it through ExecuteAsync, which casts the returned ExecuteResult to
 * the expected response type. The results are then mapped into DTOs, with enums cast by integer
 * value. CallAsync opens a new channel for each call, closes it on success, and on failure aborts
 * it, logs the error and rethrows. Dispose closes or aborts the factory, so no call may follow it.
 */
using System.ServiceModel;
using C4Service;
using LanroNix.C4Client.Dto;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using ModelSchemaType = LanroNix.Model.Enums.RaldezaSchemaType;
using ModelDatabaseType = LanroNix.Model.Enums.RaldezaDatabaseType;

namespace LanroNix.C4Client;

/// <summary>
/// C4 sunucusunun SOAP istemcisi (http://{Host}:{Port}/C4Servis, basicHttpBinding).
/// Kullanıcı adı verilmişse HTTP Basic ile kimlik bilgisi gönderilir.
/// </summary>
public class C4SoapClient : IC4SoapClient, IDisposable
{
    /// <summary>C4 sunucu ayarlarının bölümü: Host, Port, Username, Password.</summary>
    public const string ConfigurationSection = "LanroNix:Hbys:C4Server";

    private readonly ILogger<C4SoapClient> _logger;
    /// <summary>
    /// Every call opens its own channel from this factory, and Dispose closes it.
    /// </summary>
    private readonly ChannelFactory<IC4ServisChannel> _factory;

    /// <summary>DI için: ayarlar 'LanroNix:Hbys:C4Server' bölümünden okunur.</summary>
    public C4SoapClient(ILogger<C4SoapClient> logger, IConfiguration configuration)
        : this(logger,
            configuration[ConfigurationSection + ":Username"],
            configuration[ConfigurationSection + ":Password"],
            configuration[ConfigurationSection + ":Host"],
            int.TryParse(configuration[ConfigurationSection + ":Port"], out var port) ? port : 0)
    {
    }

    /// <summary>
    /// Host and port go into the address unchecked. The configuration constructor passes port 0
    /// when the Port setting is missing or is not an integer.
    /// </summary>
    public C4SoapClient(ILogger<C4SoapClient> logger, string user, string pass, string host, int port)
    {
        _logger = logger;

        // MaxReceivedMessageSize is raised to int.MaxValue so that large responses are not
        // rejected by the binding's default limit.
        var binding = new BasicHttpBinding
        {
            Name = "C4Servis",
            MaxReceivedMessageSize = int.MaxValue
        };
        // Basic authentication over plain HTTP needs TransportCredentialOnly. Without a user name
        // the binding keeps its default security mode and no credentials are sent.
        if (!string.IsNullOrEmpty(user))
        {
            binding.Security.Mode = BasicHttpSecurityMode.TransportCredentialOnly;
            binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Basic;
        }

        Address = new Uri($"http://{host}:{port}/C4Servis");
        _factory = new ChannelFactory<IC4ServisChannel>(binding, new EndpointAddress(Address));
        // Credentials must be set before the first channel is created, because the factory opens
        // at that point and its credentials then become read-only.
        if (!string.IsNullOrEmpty(user))
        {
            _factory.Credentials.UserName.UserName = user;
            _factory.Credentials.UserName.Password = pass;
        }
    }

    /// <summary>C4 servisinin adresi.</summary>
    public Uri Address { get; }

    public Task<C4DataInfoDto> GetConnectionInfoAsync() => GetConnectionInfoAsync(0, ModelSchemaType.Default);

    public Task<C4DataInfoDto> GetConnectionInfoAsync(ModelSchemaType schema) => GetConnectionInfoAsync(0, schema);

    /// <summary>
    /// Picks from the returned list the entry whose schema matches the one requested. Returns null,
    /// with a warning, when the response is of another type, has no list, or has no matching entry.
    /// </summary>
    public async Task<C4DataInfoDto> GetConnectionInfoAsync(int dataIndex, ModelSchemaType schema)
    {
        // Converts the model enum to the wire enum by integer value, not by name, so both enums
        // must keep the same numbering (the wire enum runs from Default 0 to Logger 4).
        var schemaType = (RaldezaSchemaType)(int)schema;
        var cevap = await ExecuteAsync<C4ConnectionCevap>(new C4ConnectionGiris { DataIndex = dataIndex, SchemaType = schemaType });
        // Only the first entry with the requested schema is used, even if the list holds more.
        var info = cevap?.ConnectionInfo?.BaglantiBilgileri?.FirstOrDefault(b => b.SchemaType == schemaType);
        if (info == null)
        {
            _logger.LogWarning("C4 has no connection info for data index {DataIndex}, schema {Schema}", dataIndex, schema);
            return null;
        }

        // PoolInfo stays null when the server sent none. The database type is also cast by integer
        // value.
        return new C4DataInfoDto
        {
            SchemaType = (ModelSchemaType)(int)info.SchemaType,
            DataBaseType = (ModelDatabaseType)(int)info.DataBaseType,
            ConStr = info.ConStr,
            UserName = info.UserName,
            Password = info.Password,
            KurumKodu = info.KurumKodu,
            Culture = info.Culture,
            IsSuccess = info.IsSuccess,
            PoolInfo = info.PoolInfo == null
                ? null
                : new C4PoolInfoDto
                {
                    Pooling = info.PoolInfo.Pooling,
                    MinPoolSize = info.PoolInfo.MinPoolSize,
                    MaxPoolSize = info.PoolInfo.MaxPoolSize,
                    ConnectionTimeout = info.PoolInfo.ConnectionTimeout,
                    ConnectionLifeTime = info.PoolInfo.ConnectionLifeTime
                }
        };
    }

    public async Task<List<C4ModulInfoDto>> GetModuleInfoAllAsync()
    {
        var cevap = await ExecuteAsync<C4ModulInfoCevapAll>(new C4ModulInfoGirisAll());
        // A response of another type, or one with no list, gives an empty list instead of null.
        return (cevap?.ModulInfoList ?? Array.Empty<C4ModulInfo>()).Select(ToDto).ToList();
    }

    public async Task<C4ModulInfoDto?> GetModuleInfoAsync(int moduleCode)
    {
        var cevap = await ExecuteAsync<C4ModulInfoCevap>(new C4ModulInfoGiris { ModulKodu = moduleCode });
        return cevap?.ModulInfo == null ? null : ToDto(cevap.ModulInfo);
    }

    public async Task<string?> GetModuleUrlDefaultAsync(int moduleCode)
    {
        var modul = await GetModuleInfoAsync(moduleCode);
        if (modul == null || string.IsNullOrWhiteSpace(modul.ModulDefaultPage))
            return modul?.ModulUrl;
        return modul.ModulUrl?.TrimEnd('/') + "/" + modul.ModulDefaultPage.TrimStart('/');
    }

    public async Task<string?> GetModuleUrlAsync(int moduleCode) => (await GetModuleInfoAsync(moduleCode))?.ModulUrl;

    /// <summary>
    /// Both methods use data index 0 and the Default schema, and return null when no such
    /// connection entry exists.
    /// </summary>
    public async Task<string> GetKurumKoduAsync() => (await GetConnectionInfoAsync())?.KurumKodu;

    public async Task<string> GetCultureAsync() => (await GetConnectionInfoAsync())?.Culture;

    public async Task<bool> TestServiceAsync()
    {
        var response = await CallAsync(channel => channel.TestServiceAsync(new TestServiceRequest()));
        // A failure here throws rather than returning false, because CallAsync rethrows.
        return response.TestServiceResult;
    }

    /// <summary>
    /// A faulted factory cannot be closed, so it is aborted. If Close itself throws, Abort releases
    /// the factory without rethrowing.
    /// </summary>
    public void Dispose()
    {
        try
        {
            if (_factory.State == CommunicationState.Faulted)
                _factory.Abort();
            else
                _factory.Close();
        }
        catch (Exception)
        {
            _factory.Abort();
        }

        GC.SuppressFinalize(this);
    }

    private async Task<TCevap> ExecuteAsync<TCevap>(C4BaseGiris giris) where TCevap : C4BaseCevap
    {
        var response = await CallAsync(channel => channel.ExecuteAsync(new ExecuteRequest(giris)));
        // The as cast gives null when the server answers with another C4BaseCevap subtype, and
        // callers treat that as no data.
        return response.ExecuteResult as TCevap;
    }

    /// <summary>
    /// On success the channel is closed gracefully. On any exception it is aborted instead, because
    /// Close on a faulted channel would throw again. The error is then logged with the address
    /// before the original exception is rethrown.
    /// </summary>
    private async Task<T> CallAsync<T>(Func<IC4ServisChannel, Task<T>> call)
    {
        var channel = _factory.CreateChannel();
        try
        {
            var result = await call(channel);
            channel.Close();
            return result;
        }
        catch (Exception e)
        {
            channel.Abort();
            _logger.LogError(e, "C4 call to {Address} failed: {Message}", Address, e.Message);
            throw;
        }
    }

    private static C4ModulInfoDto ToDto(C4ModulInfo modul) => new()
    {
        ModulKodu = modul.ModulKodu,
        Adi = modul.Adi,
        Aciklama = modul.Aciklama,
        ModulUrl = modul.ModulUrl,
        ModulDefaultPage = modul.ModulDefaultPage
    };
}
