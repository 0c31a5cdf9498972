// Stand-in for the C4 server: answers the operations that 002 C4SoapClient sends, from the settings.
using System.ServiceModel;
using Microsoft.Extensions.Options;

namespace C4Server;

public class C4Servis : IC4Servis
{
    private readonly C4ServerSettings _settings;

    public C4Servis(IOptionsMonitor<C4ServerSettings> settings)
    {
        _settings = settings.CurrentValue;
    }

    public bool TestService() => true;

    public C4BaseCevap Execute(C4BaseGiris giris) => giris switch
    {
        C4ConnectionGiris g => new C4ConnectionCevap { ConnectionInfo = DataCollection(FindData(g.DataIndex), g.SchemaType) },
        C4ConnectionGirisAll => new C4ConnectionCevapAll
        {
            ConnectionInfoList = _settings.DataCollection.Select(d => DataCollection(d, null)).ToArray()
        },
        C4ModulInfoGiris g => new C4ModulInfoCevap
        {
            ModulInfo = _settings.Modules.Where(m => m.ModulKodu == g.ModulKodu).Select(ModulInfo).FirstOrDefault()
        },
        C4ModulInfoGirisAll => new C4ModulInfoCevapAll { ModulInfoList = _settings.Modules.Select(ModulInfo).ToArray() },
        _ => throw new FaultException($"C4: request {giris?.GetType().Name ?? "null"} is not served.")
    };

    private DataCollectionSettings FindData(int index) =>
        _settings.DataCollection.FirstOrDefault(d => d.Index == index)
        ?? throw new FaultException($"C4: data index {index} is not defined.");

    // The data index with its connections: the one asked schema type, or all of them.
    private DataCollectionItem DataCollection(DataCollectionSettings data, RaldezaSchemaType? schemaType)
    {
        var connections = data.Connections
            .Select(c => (Schema: Enum.TryParse(c.Key, out RaldezaSchemaType s) ? s : (RaldezaSchemaType?)null, Settings: c.Value))
            .Where(c => c.Schema != null && (schemaType == null || c.Schema == schemaType))
            .Select(c => DataInfo(c.Schema.Value, c.Settings))
            .ToArray();
        if (schemaType != null && connections.Length == 0)
            throw new FaultException($"C4: schema type {schemaType} is not defined for data index {data.Index}.");

        return new DataCollectionItem
        {
            Index = data.Index,
            Adi = data.Adi,
            Aktif = true,
            AktifData = true,
            BaglantiBilgileri = connections
        };
    }

    private C4DataInfo DataInfo(RaldezaSchemaType schemaType, ConnectionSettings c) => new()
    {
        SchemaType = schemaType,
        DataBaseType = c.DataBaseType,
        ConStr = c.ConStr,
        UserName = c.UserName,
        Password = c.Password,
        KurumKodu = _settings.KurumKodu,
        Culture = _settings.Culture,
        IsSuccess = true,
        SorgulamaTarihi = DateTime.Now
    };

    private static C4ModulInfo ModulInfo(ModuleSettings m) => new()
    {
        ModulKodu = m.ModulKodu,
        Adi = m.Adi,
        Aciklama = m.Aciklama,
        ModulUrl = m.ModulUrl,
        ModulDefaultPage = m.ModulDefaultPage,
        LanronixAktif = true
    };
}
