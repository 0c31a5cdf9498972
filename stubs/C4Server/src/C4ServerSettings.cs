// Stand-in for the C4 server: the shape of its settings (section "C4Server" of appsettings.json).
namespace C4Server;

public class C4ServerSettings
{
    /// <summary>When set, every call must carry these HTTP Basic credentials.</summary>
    public string Username { get; set; }
    public string Password { get; set; }
    public string KurumKodu { get; set; }
    public string Culture { get; set; }
    public List<DataCollectionSettings> DataCollection { get; set; } = new();
    public List<ModuleSettings> Modules { get; set; } = new();
}

public class DataCollectionSettings
{
    public int Index { get; set; }
    public string Adi { get; set; }
    /// <summary>Connection per schema type name (Default, Core, Hbys, Inpatient, Logger).</summary>
    public Dictionary<string, ConnectionSettings> Connections { get; set; } = new();
}

public class ConnectionSettings
{
    public DatabaseType DataBaseType { get; set; }
    public string ConStr { get; set; }
    public string UserName { get; set; }
    public string Password { get; set; }
}

public class ModuleSettings
{
    public int ModulKodu { get; set; }
    public string Adi { get; set; }
    public string Aciklama { get; set; }
    public string ModulUrl { get; set; }
    public string ModulDefaultPage { get; set; }
}
