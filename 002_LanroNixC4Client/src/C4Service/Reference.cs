namespace C4Service {
    using System.Runtime.Serialization;
using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RaldezaAssemblyInfo", Namespace="http://schemas.datacontract.org/2004/07/LibRALDEZA.Utils.Assemblies")]
    internal class RaldezaAssemblyInfo {
        
        private string CodeBaseField;
        
        private string CultureField;
        
        private string EscapedCodeBaseField;
        
        private string FlagsField;
        
        private string FullNameField;
        
        private string HashAlgorithmField;
        
        private string LocationField;
        
        private string NameField;
        
        private string ProcessorArchitectureField;
        
        private string VersionField;
        
        private string VersionCompatibilityField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string CodeBase {
            get {
                return this.CodeBaseField;
            }
            set {
                this.CodeBaseField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Culture {
            get {
                return this.CultureField;
            }
            set {
                this.CultureField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EscapedCodeBase {
            get {
                return this.EscapedCodeBaseField;
            }
            set {
                this.EscapedCodeBaseField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Flags {
            get {
                return this.FlagsField;
            }
            set {
                this.FlagsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string FullName {
            get {
                return this.FullNameField;
            }
            set {
                this.FullNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string HashAlgorithm {
            get {
                return this.HashAlgorithmField;
            }
            set {
                this.HashAlgorithmField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Location {
            get {
                return this.LocationField;
            }
            set {
                this.LocationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ProcessorArchitecture {
            get {
                return this.ProcessorArchitectureField;
            }
            set {
                this.ProcessorArchitectureField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Version {
            get {
                return this.VersionField;
            }
            set {
                this.VersionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string VersionCompatibility {
            get {
                return this.VersionCompatibilityField;
            }
            set {
                this.VersionCompatibilityField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="C4BaseGiris", Namespace="http://coreservice.example")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(C4ConnectionGirisAll))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(C4ModulInfoGiris))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(C4ModulInfoGirisAll))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(C4ModulKontrolGiris))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(C4ConnectionGiris))]
    internal class C4BaseGiris {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="C4ConnectionGirisAll", Namespace="http://coreservice.example")]
    internal class C4ConnectionGirisAll : C4BaseGiris {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="C4ModulInfoGiris", Namespace="http://coreservice.example")]
    internal class C4ModulInfoGiris : C4BaseGiris {
        
        private int ModulKoduField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal int ModulKodu {
            get {
                return this.ModulKoduField;
            }
            set {
                this.ModulKoduField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="C4ModulInfoGirisAll", Namespace="http://coreservice.example")]
    internal class C4ModulInfoGirisAll : C4BaseGiris {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="C4ModulKontrolGiris", Namespace="http://coreservice.example")]
    internal class C4ModulKontrolGiris : C4BaseGiris {
        
        private string IpAddressField;
        
        private int ModulKoduField;
        
        private string VersiyonNoField;
        
        private System.DateTime ZamanField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string IpAddress {
            get {
                return this.IpAddressField;
            }
            set {
                this.IpAddressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal int ModulKodu {
            get {
                return this.ModulKoduField;
            }
            set {
                this.ModulKoduField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string VersiyonNo {
            get {
                return this.VersiyonNoField;
            }
            set {
                this.VersiyonNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal System.DateTime Zaman {
            get {
                return this.ZamanField;
            }
            set {
                this.ZamanField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="C4ConnectionGiris", Namespace="http://coreservice.example")]
    internal class C4ConnectionGiris : C4BaseGiris {
        
        private int DataIndexField;
        
        private RaldezaSchemaType SchemaTypeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal int DataIndex {
            get {
                return this.DataIndexField;
            }
            set {
                this.DataIndexField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal RaldezaSchemaType SchemaType {
            get {
                return this.SchemaTypeField;
            }
            set {
                this.SchemaTypeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="C4BaseCevap", Namespace="http://coreservice.example")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(C4ConnectionCevapAll))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(C4ModulInfoCevap))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(C4ModulInfoCevapAll))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(C4ModulKontrolCevap))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(C4ConnectionCevap))]
    internal class C4BaseCevap {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="C4ConnectionCevapAll", Namespace="http://coreservice.example")]
    internal class C4ConnectionCevapAll : C4BaseCevap {
        
        private DataCollectionItem[] ConnectionInfoListField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal DataCollectionItem[] ConnectionInfoList {
            get {
                return this.ConnectionInfoListField;
            }
            set {
                this.ConnectionInfoListField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="C4ModulInfoCevap", Namespace="http://coreservice.example")]
    internal class C4ModulInfoCevap : C4BaseCevap {
        
        private C4ModulInfo ModulInfoField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal C4ModulInfo ModulInfo {
            get {
                return this.ModulInfoField;
            }
            set {
                this.ModulInfoField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="C4ModulInfoCevapAll", Namespace="http://coreservice.example")]
    internal class C4ModulInfoCevapAll : C4BaseCevap {
        
        private C4ModulInfo[] ModulInfoListField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal C4ModulInfo[] ModulInfoList {
            get {
                return this.ModulInfoListField;
            }
            set {
                this.ModulInfoListField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="C4ModulKontrolCevap", Namespace="http://coreservice.example")]
    internal class C4ModulKontrolCevap : C4BaseCevap {
        
        private int ResultCodeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal int ResultCode {
            get {
                return this.ResultCodeField;
            }
            set {
                this.ResultCodeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="C4ConnectionCevap", Namespace="http://coreservice.example")]
    internal class C4ConnectionCevap : C4BaseCevap {
        
        private DataCollectionItem ConnectionInfoField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal DataCollectionItem ConnectionInfo {
            get {
                return this.ConnectionInfoField;
            }
            set {
                this.ConnectionInfoField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DataCollectionItem", Namespace="http://coreservice.example")]
    internal class DataCollectionItem {
        
        private string AdiField;
        
        private bool AktifField;
        
        private bool AktifDataField;
        
        private C4DataInfo[] BaglantiBilgileriField;
        
        private int IndexField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Adi {
            get {
                return this.AdiField;
            }
            set {
                this.AdiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool Aktif {
            get {
                return this.AktifField;
            }
            set {
                this.AktifField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool AktifData {
            get {
                return this.AktifDataField;
            }
            set {
                this.AktifDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal C4DataInfo[] BaglantiBilgileri {
            get {
                return this.BaglantiBilgileriField;
            }
            set {
                this.BaglantiBilgileriField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal int Index {
            get {
                return this.IndexField;
            }
            set {
                this.IndexField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="C4DataInfo", Namespace="http://coreservice.example")]
    internal class C4DataInfo {
        
        private string CompabilityField;
        
        private string ConStrField;
        
        private string CultureField;
        
        private DatabaseType DataBaseTypeField;
        
        private string DataYoluField;
        
        private bool IsSuccessField;
        
        private string KarakterSetField;

        private string KurumKoduField;

        private string PasswordField;

        private C4PoolInfo PoolInfoField;
        
        private RaldezaSchemaType SchemaTypeField;
        
        private System.DateTime SorgulamaTarihiField;
        
        private string UserNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Compability {
            get {
                return this.CompabilityField;
            }
            set {
                this.CompabilityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ConStr {
            get {
                return this.ConStrField;
            }
            set {
                this.ConStrField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Culture {
            get {
                return this.CultureField;
            }
            set {
                this.CultureField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal DatabaseType DataBaseType {
            get {
                return this.DataBaseTypeField;
            }
            set {
                this.DataBaseTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string DataYolu {
            get {
                return this.DataYoluField;
            }
            set {
                this.DataYoluField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool IsSuccess {
            get {
                return this.IsSuccessField;
            }
            set {
                this.IsSuccessField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string KarakterSet {
            get {
                return this.KarakterSetField;
            }
            set {
                this.KarakterSetField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string KurumKodu {
            get {
                return this.KurumKoduField;
            }
            set {
                this.KurumKoduField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Password {
            get {
                return this.PasswordField;
            }
            set {
                this.PasswordField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal C4PoolInfo PoolInfo {
            get {
                return this.PoolInfoField;
            }
            set {
                this.PoolInfoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal RaldezaSchemaType SchemaType {
            get {
                return this.SchemaTypeField;
            }
            set {
                this.SchemaTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal System.DateTime SorgulamaTarihi {
            get {
                return this.SorgulamaTarihiField;
            }
            set {
                this.SorgulamaTarihiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string UserName {
            get {
                return this.UserNameField;
            }
            set {
                this.UserNameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="C4PoolInfo", Namespace="http://coreservice.example")]
    internal class C4PoolInfo {
        
        private int ConnectionLifeTimeField;
        
        private int ConnectionTimeoutField;
        
        private int DecPoolSizeField;
        
        private int IncPoolSizeField;
        
        private int MaxPoolSizeField;
        
        private int MinPoolSizeField;
        
        private bool PoolingField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal int ConnectionLifeTime {
            get {
                return this.ConnectionLifeTimeField;
            }
            set {
                this.ConnectionLifeTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal int ConnectionTimeout {
            get {
                return this.ConnectionTimeoutField;
            }
            set {
                this.ConnectionTimeoutField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal int DecPoolSize {
            get {
                return this.DecPoolSizeField;
            }
            set {
                this.DecPoolSizeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal int IncPoolSize {
            get {
                return this.IncPoolSizeField;
            }
            set {
                this.IncPoolSizeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal int MaxPoolSize {
            get {
                return this.MaxPoolSizeField;
            }
            set {
                this.MaxPoolSizeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal int MinPoolSize {
            get {
                return this.MinPoolSizeField;
            }
            set {
                this.MinPoolSizeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool Pooling {
            get {
                return this.PoolingField;
            }
            set {
                this.PoolingField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="C4ModulInfo", Namespace="http://coreservice.example")]
    internal class C4ModulInfo {
        
        private string AciklamaField;
        
        private string AdiField;
        
        private string AktifAltVersionField;
        
        private string AktifUstVersiyonField;
        
        private string AltVersionField;
        
        private string LanronixAdiField;
        
        private bool LanronixAktifField;
        
        private string LanronixExeAdiField;
        
        private int LanronixKategoriField;
        
        private string LanronixKategoriAdiField;
        
        private string LanronixResmiField;
        
        private string LanronixYetkiAlaniField;
        
        private string ModulDefaultPageField;
        
        private int ModulKoduField;
        
        private string ModulUrlField;
        
        private int ModulWebPlatformField;
        
        private string UstVersiyonField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Aciklama {
            get {
                return this.AciklamaField;
            }
            set {
                this.AciklamaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Adi {
            get {
                return this.AdiField;
            }
            set {
                this.AdiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string AktifAltVersion {
            get {
                return this.AktifAltVersionField;
            }
            set {
                this.AktifAltVersionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string AktifUstVersiyon {
            get {
                return this.AktifUstVersiyonField;
            }
            set {
                this.AktifUstVersiyonField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string AltVersion {
            get {
                return this.AltVersionField;
            }
            set {
                this.AltVersionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string LanronixAdi {
            get {
                return this.LanronixAdiField;
            }
            set {
                this.LanronixAdiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool LanronixAktif {
            get {
                return this.LanronixAktifField;
            }
            set {
                this.LanronixAktifField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string LanronixExeAdi {
            get {
                return this.LanronixExeAdiField;
            }
            set {
                this.LanronixExeAdiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal int LanronixKategori {
            get {
                return this.LanronixKategoriField;
            }
            set {
                this.LanronixKategoriField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string LanronixKategoriAdi {
            get {
                return this.LanronixKategoriAdiField;
            }
            set {
                this.LanronixKategoriAdiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string LanronixResmi {
            get {
                return this.LanronixResmiField;
            }
            set {
                this.LanronixResmiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string LanronixYetkiAlani {
            get {
                return this.LanronixYetkiAlaniField;
            }
            set {
                this.LanronixYetkiAlaniField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ModulDefaultPage {
            get {
                return this.ModulDefaultPageField;
            }
            set {
                this.ModulDefaultPageField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal int ModulKodu {
            get {
                return this.ModulKoduField;
            }
            set {
                this.ModulKoduField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ModulUrl {
            get {
                return this.ModulUrlField;
            }
            set {
                this.ModulUrlField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal int ModulWebPlatform {
            get {
                return this.ModulWebPlatformField;
            }
            set {
                this.ModulWebPlatformField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string UstVersiyon {
            get {
                return this.UstVersiyonField;
            }
            set {
                this.UstVersiyonField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="TestService", WrapperNamespace="http://coreservice.example", IsWrapped=true)]
    internal class TestServiceRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="TestServiceResponse", WrapperNamespace="http://coreservice.example", IsWrapped=true)]
    internal class TestServiceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://coreservice.example", Order=0)]
        public bool TestServiceResult;
        
        public TestServiceResponse() {
        }
        
        public TestServiceResponse(bool TestServiceResult) {
            this.TestServiceResult = TestServiceResult;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetServiceVersion", WrapperNamespace="http://coreservice.example", IsWrapped=true)]
    internal class GetServiceVersionRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetServiceVersionResponse", WrapperNamespace="http://coreservice.example", IsWrapped=true)]
    internal class GetServiceVersionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://coreservice.example", Order=0)]
        public string GetServiceVersionResult;
        
        public GetServiceVersionResponse() {
        }
        
        public GetServiceVersionResponse(string GetServiceVersionResult) {
            this.GetServiceVersionResult = GetServiceVersionResult;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAssemblyInfo", WrapperNamespace="http://coreservice.example", IsWrapped=true)]
    internal class GetAssemblyInfoRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAssemblyInfoResponse", WrapperNamespace="http://coreservice.example", IsWrapped=true)]
    internal class GetAssemblyInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://coreservice.example", Order=0)]
        public RaldezaAssemblyInfo[] GetAssemblyInfoResult;
        
        public GetAssemblyInfoResponse() {
        }
        
        public GetAssemblyInfoResponse(RaldezaAssemblyInfo[] GetAssemblyInfoResult) {
            this.GetAssemblyInfoResult = GetAssemblyInfoResult;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAssembly", WrapperNamespace="http://coreservice.example", IsWrapped=true)]
    internal class GetAssemblyRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAssemblyResponse", WrapperNamespace="http://coreservice.example", IsWrapped=true)]
    internal class GetAssemblyResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://coreservice.example", Order=0)]
        public RaldezaAssemblyInfo GetAssemblyResult;
        
        public GetAssemblyResponse() {
        }
        
        public GetAssemblyResponse(RaldezaAssemblyInfo GetAssemblyResult) {
            this.GetAssemblyResult = GetAssemblyResult;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLoggerLog", WrapperNamespace="http://coreservice.example", IsWrapped=true)]
    internal class GetLoggerLogRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://coreservice.example", Order=0)]
        public string level;
        
        public GetLoggerLogRequest() {
        }
        
        public GetLoggerLogRequest(string level) {
            this.level = level;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLoggerLogResponse", WrapperNamespace="http://coreservice.example", IsWrapped=true)]
    internal class GetLoggerLogResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://coreservice.example", Order=0)]
        public string GetLoggerLogResult;
        
        public GetLoggerLogResponse() {
        }
        
        public GetLoggerLogResponse(string GetLoggerLogResult) {
            this.GetLoggerLogResult = GetLoggerLogResult;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LoggerLogKontrol", WrapperNamespace="http://coreservice.example", IsWrapped=true)]
    internal class LoggerLogKontrolRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://coreservice.example", Order=0)]
        public string sifre;
        
        public LoggerLogKontrolRequest() {
        }
        
        public LoggerLogKontrolRequest(string sifre) {
            this.sifre = sifre;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LoggerLogKontrolResponse", WrapperNamespace="http://coreservice.example", IsWrapped=true)]
    internal class LoggerLogKontrolResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://coreservice.example", Order=0)]
        public bool LoggerLogKontrolResult;
        
        public LoggerLogKontrolResponse() {
        }
        
        public LoggerLogKontrolResponse(bool LoggerLogKontrolResult) {
            this.LoggerLogKontrolResult = LoggerLogKontrolResult;
        }
    }
}
