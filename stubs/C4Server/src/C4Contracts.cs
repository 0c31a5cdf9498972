// Stand-in for the C4 server: its SOAP contract (namespace http://coreservice.example), the same wire names as the
// client's svcutil output in 002 (Reference.cs and Reference.Contract.cs).
using System.Runtime.Serialization;
using System.ServiceModel;

namespace C4Server;

[ServiceContract(Namespace = C4Ns.Value, Name = "IC4Servis")]
public interface IC4Servis
{
    [OperationContract(Action = C4Ns.Value + "/IC4Servis/TestService", ReplyAction = C4Ns.Value + "/IC4Servis/TestServiceResponse")]
    bool TestService();

    [OperationContract(Action = C4Ns.Value + "/IC4Servis/Execute", ReplyAction = C4Ns.Value + "/IC4Servis/ExecuteResponse")]
    C4BaseCevap Execute(C4BaseGiris giris);
}

public static class C4Ns
{
    public const string Value = "http://coreservice.example";
}

[DataContract(Namespace = C4Ns.Value)]
public enum RaldezaSchemaType
{
    [EnumMember] Default = 0,
    [EnumMember] Core = 1,
    [EnumMember] Hbys = 2,
    [EnumMember] Inpatient = 3,
    [EnumMember] Logger = 4
}

[DataContract(Namespace = C4Ns.Value)]
public enum DatabaseType
{
    [EnumMember] Oracle = 0,
    [EnumMember] Postgre = 1,
    [EnumMember] MsSql = 2
}

[DataContract(Namespace = C4Ns.Value)]
[KnownType(typeof(C4ConnectionGiris)), KnownType(typeof(C4ConnectionGirisAll)), KnownType(typeof(C4ModulInfoGiris)),
 KnownType(typeof(C4ModulInfoGirisAll)), KnownType(typeof(C4ModulKontrolGiris))]
public class C4BaseGiris
{
}

[DataContract(Namespace = C4Ns.Value)]
public class C4ConnectionGiris : C4BaseGiris
{
    [DataMember] public int DataIndex { get; set; }
    [DataMember] public RaldezaSchemaType SchemaType { get; set; }
}

[DataContract(Namespace = C4Ns.Value)]
public class C4ConnectionGirisAll : C4BaseGiris
{
}

[DataContract(Namespace = C4Ns.Value)]
public class C4ModulInfoGiris : C4BaseGiris
{
    [DataMember] public int ModulKodu { get; set; }
}

[DataContract(Namespace = C4Ns.Value)]
public class C4ModulInfoGirisAll : C4BaseGiris
{
}

[DataContract(Namespace = C4Ns.Value)]
public class C4ModulKontrolGiris : C4BaseGiris
{
    [DataMember] public string IpAddress { get; set; }
    [DataMember] public int ModulKodu { get; set; }
    [DataMember] public string VersiyonNo { get; set; }
    [DataMember] public DateTime Zaman { get; set; }
}

[DataContract(Namespace = C4Ns.Value)]
[KnownType(typeof(C4ConnectionCevap)), KnownType(typeof(C4ConnectionCevapAll)), KnownType(typeof(C4ModulInfoCevap)),
 KnownType(typeof(C4ModulInfoCevapAll)), KnownType(typeof(C4ModulKontrolCevap))]
public class C4BaseCevap
{
}

[DataContract(Namespace = C4Ns.Value)]
public class C4ConnectionCevap : C4BaseCevap
{
    [DataMember] public DataCollectionItem ConnectionInfo { get; set; }
}

[DataContract(Namespace = C4Ns.Value)]
public class C4ConnectionCevapAll : C4BaseCevap
{
    [DataMember] public DataCollectionItem[] ConnectionInfoList { get; set; }
}

[DataContract(Namespace = C4Ns.Value)]
public class C4ModulInfoCevap : C4BaseCevap
{
    [DataMember] public C4ModulInfo ModulInfo { get; set; }
}

[DataContract(Namespace = C4Ns.Value)]
public class C4ModulInfoCevapAll : C4BaseCevap
{
    [DataMember] public C4ModulInfo[] ModulInfoList { get; set; }
}

[DataContract(Namespace = C4Ns.Value)]
public class C4ModulKontrolCevap : C4BaseCevap
{
    [DataMember] public int ResultCode { get; set; }
}

[DataContract(Namespace = C4Ns.Value)]
public class DataCollectionItem
{
    [DataMember] public string Adi { get; set; }
    [DataMember] public bool Aktif { get; set; }
    [DataMember] public bool AktifData { get; set; }
    [DataMember] public C4DataInfo[] BaglantiBilgileri { get; set; }
    [DataMember] public int Index { get; set; }
}

[DataContract(Namespace = C4Ns.Value)]
public class C4DataInfo
{
    [DataMember] public string Compability { get; set; }
    [DataMember] public string ConStr { get; set; }
    [DataMember] public string Culture { get; set; }
    [DataMember] public DatabaseType DataBaseType { get; set; }
    [DataMember] public string DataYolu { get; set; }
    [DataMember] public bool IsSuccess { get; set; }
    [DataMember] public string KarakterSet { get; set; }
    [DataMember] public string KurumKodu { get; set; }
    [DataMember] public string Password { get; set; }
    [DataMember] public C4PoolInfo PoolInfo { get; set; }
    [DataMember] public RaldezaSchemaType SchemaType { get; set; }
    [DataMember] public DateTime SorgulamaTarihi { get; set; }
    [DataMember] public string UserName { get; set; }
}

[DataContract(Namespace = C4Ns.Value)]
public class C4PoolInfo
{
    [DataMember] public int ConnectionLifeTime { get; set; }
    [DataMember] public int ConnectionTimeout { get; set; }
    [DataMember] public int DecPoolSize { get; set; }
    [DataMember] public int IncPoolSize { get; set; }
    [DataMember] public int MaxPoolSize { get; set; }
    [DataMember] public int MinPoolSize { get; set; }
    [DataMember] public bool Pooling { get; set; }
}

[DataContract(Namespace = C4Ns.Value)]
public class C4ModulInfo
{
    [DataMember] public string Aciklama { get; set; }
    [DataMember] public string Adi { get; set; }
    [DataMember] public string AktifAltVersion { get; set; }
    [DataMember] public string AktifUstVersiyon { get; set; }
    [DataMember] public string AltVersion { get; set; }
    [DataMember] public string LanronixAdi { get; set; }
    [DataMember] public bool LanronixAktif { get; set; }
    [DataMember] public string LanronixExeAdi { get; set; }
    [DataMember] public int LanronixKategori { get; set; }
    [DataMember] public string LanronixKategoriAdi { get; set; }
    [DataMember] public string LanronixResmi { get; set; }
    [DataMember] public string LanronixYetkiAlani { get; set; }
    [DataMember] public string ModulDefaultPage { get; set; }
    [DataMember] public int ModulKodu { get; set; }
    [DataMember] public string ModulUrl { get; set; }
    [DataMember] public int ModulWebPlatform { get; set; }
    [DataMember] public string UstVersiyon { get; set; }
}
