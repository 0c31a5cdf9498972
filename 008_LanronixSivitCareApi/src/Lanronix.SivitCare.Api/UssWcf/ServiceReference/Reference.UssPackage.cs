namespace Lanronix.SivitCare.Api.UssWcf.ServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="USSPaketKayitCevap", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dto")]
    public partial class USSPaketKayitCevap {
        
        private bool IslemDurumuField;
        
        private string IslemDurumuAciklamaField;
        
        private string RequestXMLField;
        
        private string ResponseXMLField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IslemDurumu {
            get {
                return this.IslemDurumuField;
            }
            set {
                this.IslemDurumuField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IslemDurumuAciklama {
            get {
                return this.IslemDurumuAciklamaField;
            }
            set {
                this.IslemDurumuAciklamaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RequestXML {
            get {
                return this.RequestXMLField;
            }
            set {
                this.RequestXMLField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ResponseXML {
            get {
                return this.ResponseXMLField;
            }
            set {
                this.ResponseXMLField = value;
            }
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GunlukVeriSorgulamaCevap", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dto")]
    public partial class GunlukVeriSorgulamaCevap {
        
        private decimal ABCGrubuAmeliyatSayisiField;
        
        private decimal AcilMuayeneSayisiField;
        
        private decimal AnjioSayisiField;
        
        private decimal DisMuayeneSayisiField;
        
        private decimal DiyalizHizmetiSayisiField;
        
        private decimal FTRSeansSayisiField;
        
        private decimal GoruntulemeIslemiSayisiField;
        
        private decimal KonsultasyonSayisiField;
        
        private decimal LaboratuvarTetkikiSayisiField;
        
        private decimal MudahaleliDogumSayisiField;
        
        private decimal NormalDogumSayisiField;
        
        private decimal NormalMuayeneSayisiField;
        
        private decimal PatolojiIslemiSayisiField;
        
        private decimal ReceteSayisiField;
        
        private decimal SezaryenDogumSayisiField;
        
        private System.Nullable<System.DateTime> TarihField;
        
        private decimal TumAmeliyatSayisiField;
        
        private decimal YatisSayisiField;
        
        private string sonucKoduField;
        
        private string sonucMesajiField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal ABCGrubuAmeliyatSayisi {
            get {
                return this.ABCGrubuAmeliyatSayisiField;
            }
            set {
                this.ABCGrubuAmeliyatSayisiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal AcilMuayeneSayisi {
            get {
                return this.AcilMuayeneSayisiField;
            }
            set {
                this.AcilMuayeneSayisiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal AnjioSayisi {
            get {
                return this.AnjioSayisiField;
            }
            set {
                this.AnjioSayisiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal DisMuayeneSayisi {
            get {
                return this.DisMuayeneSayisiField;
            }
            set {
                this.DisMuayeneSayisiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal DiyalizHizmetiSayisi {
            get {
                return this.DiyalizHizmetiSayisiField;
            }
            set {
                this.DiyalizHizmetiSayisiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal FTRSeansSayisi {
            get {
                return this.FTRSeansSayisiField;
            }
            set {
                this.FTRSeansSayisiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal GoruntulemeIslemiSayisi {
            get {
                return this.GoruntulemeIslemiSayisiField;
            }
            set {
                this.GoruntulemeIslemiSayisiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal KonsultasyonSayisi {
            get {
                return this.KonsultasyonSayisiField;
            }
            set {
                this.KonsultasyonSayisiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal LaboratuvarTetkikiSayisi {
            get {
                return this.LaboratuvarTetkikiSayisiField;
            }
            set {
                this.LaboratuvarTetkikiSayisiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal MudahaleliDogumSayisi {
            get {
                return this.MudahaleliDogumSayisiField;
            }
            set {
                this.MudahaleliDogumSayisiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal NormalDogumSayisi {
            get {
                return this.NormalDogumSayisiField;
            }
            set {
                this.NormalDogumSayisiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal NormalMuayeneSayisi {
            get {
                return this.NormalMuayeneSayisiField;
            }
            set {
                this.NormalMuayeneSayisiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal PatolojiIslemiSayisi {
            get {
                return this.PatolojiIslemiSayisiField;
            }
            set {
                this.PatolojiIslemiSayisiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal ReceteSayisi {
            get {
                return this.ReceteSayisiField;
            }
            set {
                this.ReceteSayisiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal SezaryenDogumSayisi {
            get {
                return this.SezaryenDogumSayisiField;
            }
            set {
                this.SezaryenDogumSayisiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> Tarih {
            get {
                return this.TarihField;
            }
            set {
                this.TarihField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal TumAmeliyatSayisi {
            get {
                return this.TumAmeliyatSayisiField;
            }
            set {
                this.TumAmeliyatSayisiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal YatisSayisi {
            get {
                return this.YatisSayisiField;
            }
            set {
                this.YatisSayisiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sonucKodu {
            get {
                return this.sonucKoduField;
            }
            set {
                this.sonucKoduField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sonucMesaji {
            get {
                return this.sonucMesajiField;
            }
            set {
                this.sonucMesajiField = value;
            }
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetHastaneIstemListeleResult", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dto.GetHastaneIstemListeleResu" +
        "lt")]
    public partial class GetHastaneIstemListeleResult {
        
        private int durumField;
        
        private string mesajField;
        
        private Sonuc sonucField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int durum {
            get {
                return this.durumField;
            }
            set {
                this.durumField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string mesaj {
            get {
                return this.mesajField;
            }
            set {
                this.mesajField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Sonuc sonuc {
            get {
                return this.sonucField;
            }
            set {
                this.sonucField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Sonuc", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dto.GetHastaneIstemListeleResu" +
        "lt")]
    public partial class Sonuc {
        
        private bool gebeMiField;
        
        private string hastaKimlikNoField;
        
        private string islemYapanHekimAdSoyadField;
        
        private Istemdetay[] istemDetayField;
        
        private int istemIdField;
        
        private string istemYapanDoktorTelefonField;
        
        private System.DateTime sonAdetTarihiField;
        
        private string sysTakipNoField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool gebeMi {
            get {
                return this.gebeMiField;
            }
            set {
                this.gebeMiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string hastaKimlikNo {
            get {
                return this.hastaKimlikNoField;
            }
            set {
                this.hastaKimlikNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string islemYapanHekimAdSoyad {
            get {
                return this.islemYapanHekimAdSoyadField;
            }
            set {
                this.islemYapanHekimAdSoyadField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Istemdetay[] istemDetay {
            get {
                return this.istemDetayField;
            }
            set {
                this.istemDetayField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int istemId {
            get {
                return this.istemIdField;
            }
            set {
                this.istemIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string istemYapanDoktorTelefon {
            get {
                return this.istemYapanDoktorTelefonField;
            }
            set {
                this.istemYapanDoktorTelefonField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime sonAdetTarihi {
            get {
                return this.sonAdetTarihiField;
            }
            set {
                this.sonAdetTarihiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sysTakipNo {
            get {
                return this.sysTakipNoField;
            }
            set {
                this.sysTakipNoField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Istemdetay", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dto.GetHastaneIstemListeleResu" +
        "lt")]
    public partial class Istemdetay {
        
        private System.DateTime istemZamaniField;
        
        private string notBilgisiField;
        
        private bool okunduMuField;
        
        private string referansNoField;
        
        private string sutKoduField;
        
        private int tarafBilgisiField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime istemZamani {
            get {
                return this.istemZamaniField;
            }
            set {
                this.istemZamaniField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string notBilgisi {
            get {
                return this.notBilgisiField;
            }
            set {
                this.notBilgisiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool okunduMu {
            get {
                return this.okunduMuField;
            }
            set {
                this.okunduMuField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string referansNo {
            get {
                return this.referansNoField;
            }
            set {
                this.referansNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sutKodu {
            get {
                return this.sutKoduField;
            }
            set {
                this.sutKoduField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int tarafBilgisi {
            get {
                return this.tarafBilgisiField;
            }
            set {
                this.tarafBilgisiField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetKisiyeAitAsiListesiResult", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dto")]
    public partial class GetKisiyeAitAsiListesiResult {
        
        private int durumField;
        
        private string mesajField;
        
        private sonuc1 sonucField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int durum {
            get {
                return this.durumField;
            }
            set {
                this.durumField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string mesaj {
            get {
                return this.mesajField;
            }
            set {
                this.mesajField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public sonuc1 sonuc {
            get {
                return this.sonucField;
            }
            set {
                this.sonucField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="sonuc", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dto")]
    public partial class sonuc1 {
        
        private asiKisi[] asiKisiField;
        
        private hasta hastaField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public asiKisi[] asiKisi {
            get {
                return this.asiKisiField;
            }
            set {
                this.asiKisiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public hasta hasta {
            get {
                return this.hastaField;
            }
            set {
                this.hastaField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="hasta", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dto")]
    public partial class hasta {
        
        private string adSoyadField;
        
        private string annetckimliknoField;
        
        private System.Nullable<System.DateTime> birimeAtanmaTarihiField;
        
        private System.Nullable<int> cinsiyetField;
        
        private System.Nullable<int> dogumsirasiField;
        
        private System.Nullable<System.DateTime> dogumtarihiField;
        
        private string hastaTCField;
        
        private System.Nullable<int> idField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string adSoyad {
            get {
                return this.adSoyadField;
            }
            set {
                this.adSoyadField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string annetckimlikno {
            get {
                return this.annetckimliknoField;
            }
            set {
                this.annetckimliknoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> birimeAtanmaTarihi {
            get {
                return this.birimeAtanmaTarihiField;
            }
            set {
                this.birimeAtanmaTarihiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> cinsiyet {
            get {
                return this.cinsiyetField;
            }
            set {
                this.cinsiyetField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> dogumsirasi {
            get {
                return this.dogumsirasiField;
            }
            set {
                this.dogumsirasiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> dogumtarihi {
            get {
                return this.dogumtarihiField;
            }
            set {
                this.dogumtarihiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string hastaTC {
            get {
                return this.hastaTCField;
            }
            set {
                this.hastaTCField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="asiKisi", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dto")]
    public partial class asiKisi {
        
        private string asiAdiField;
        
        private System.Nullable<int> asiKoduField;
        
        private System.Nullable<int> asininDozuField;
        
        private System.Nullable<System.DateTime> gonderimZamaniField;
        
        private string hekimAdSoyadField;
        
        private string kurumAdiField;
        
        private string sysTakipNoField;
        
        private System.Nullable<System.DateTime> yapilmaTarihiField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string asiAdi {
            get {
                return this.asiAdiField;
            }
            set {
                this.asiAdiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> asiKodu {
            get {
                return this.asiKoduField;
            }
            set {
                this.asiKoduField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> asininDozu {
            get {
                return this.asininDozuField;
            }
            set {
                this.asininDozuField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> gonderimZamani {
            get {
                return this.gonderimZamaniField;
            }
            set {
                this.gonderimZamaniField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string hekimAdSoyad {
            get {
                return this.hekimAdSoyadField;
            }
            set {
                this.hekimAdSoyadField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string kurumAdi {
            get {
                return this.kurumAdiField;
            }
            set {
                this.kurumAdiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sysTakipNo {
            get {
                return this.sysTakipNoField;
            }
            set {
                this.sysTakipNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> yapilmaTarihi {
            get {
                return this.yapilmaTarihiField;
            }
            set {
                this.yapilmaTarihiField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetYWSSGKHizmetSorgulamaResult", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dto.GetYWSSGKHizmetSor" +
        "gulamaDto")]
    public partial class GetYWSSGKHizmetSorgulamaResult {
        
        private int durumField;
        
        private string mesajField;
        
        private sonuc2[] sonucField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int durum {
            get {
                return this.durumField;
            }
            set {
                this.durumField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string mesaj {
            get {
                return this.mesajField;
            }
            set {
                this.mesajField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public sonuc2[] sonuc {
            get {
                return this.sonucField;
            }
            set {
                this.sonucField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="sonuc", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dto.GetYWSSGKHizmetSorgulama" +
        "Dto")]
    public partial class sonuc2 {
        
        private System.Nullable<System.DateTime> guncellenmeZamaniField;
        
        private int hashIDField;
        
        private string islemKoduField;
        
        private string islemReferansNoField;
        
        private string islemTarihiField;
        
        private int islemTuruField;
        
        private System.Nullable<System.DateTime> olusturulmaZamaniField;
        
        private System.Nullable<System.DateTime> sgkGonderimZamaniField;
        
        private string sgkHizmetReferansNoField;
        
        private string sgkSonucKoduField;
        
        private string sgkSonucMesajiField;
        
        private string sgkTakipNoField;
        
        private bool silindiField;
        
        private string sysTakipNoField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> guncellenmeZamani {
            get {
                return this.guncellenmeZamaniField;
            }
            set {
                this.guncellenmeZamaniField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int hashID {
            get {
                return this.hashIDField;
            }
            set {
                this.hashIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string islemKodu {
            get {
                return this.islemKoduField;
            }
            set {
                this.islemKoduField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string islemReferansNo {
            get {
                return this.islemReferansNoField;
            }
            set {
                this.islemReferansNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string islemTarihi {
            get {
                return this.islemTarihiField;
            }
            set {
                this.islemTarihiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int islemTuru {
            get {
                return this.islemTuruField;
            }
            set {
                this.islemTuruField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> olusturulmaZamani {
            get {
                return this.olusturulmaZamaniField;
            }
            set {
                this.olusturulmaZamaniField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> sgkGonderimZamani {
            get {
                return this.sgkGonderimZamaniField;
            }
            set {
                this.sgkGonderimZamaniField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sgkHizmetReferansNo {
            get {
                return this.sgkHizmetReferansNoField;
            }
            set {
                this.sgkHizmetReferansNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sgkSonucKodu {
            get {
                return this.sgkSonucKoduField;
            }
            set {
                this.sgkSonucKoduField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sgkSonucMesaji {
            get {
                return this.sgkSonucMesajiField;
            }
            set {
                this.sgkSonucMesajiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sgkTakipNo {
            get {
                return this.sgkTakipNoField;
            }
            set {
                this.sgkTakipNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool silindi {
            get {
                return this.silindiField;
            }
            set {
                this.silindiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sysTakipNo {
            get {
                return this.sysTakipNoField;
            }
            set {
                this.sysTakipNoField = value;
            }
        }
    }
}
