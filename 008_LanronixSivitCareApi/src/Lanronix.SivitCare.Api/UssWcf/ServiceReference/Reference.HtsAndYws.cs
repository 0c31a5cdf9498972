namespace Lanronix.SivitCare.Api.UssWcf.ServiceReference {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Asitakvimi", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dto.GetAsiTakvimBilgisiGet" +
        "irDto")]
    public partial class Asitakvimi {
        
        private string asiAdiField;
        
        private System.Nullable<int> asiDurumuField;
        
        private System.Nullable<int> asiKoduField;
        
        private System.Nullable<int> asininDozuField;
        
        private System.Nullable<System.DateTime> gonderimZamaniField;
        
        private string hekimAdSoyadField;
        
        private string kurumAdiField;
        
        private System.Nullable<System.DateTime> planlananIlkYapTarihField;
        
        private System.Nullable<System.DateTime> planlananSonYapTarihField;
        
        private string sysTakipNoField;
        
        private System.Nullable<decimal> toplamErtelemeSuresiField;
        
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
        public System.Nullable<int> asiDurumu {
            get {
                return this.asiDurumuField;
            }
            set {
                this.asiDurumuField = value;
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
        public System.Nullable<System.DateTime> planlananIlkYapTarih {
            get {
                return this.planlananIlkYapTarihField;
            }
            set {
                this.planlananIlkYapTarihField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> planlananSonYapTarih {
            get {
                return this.planlananSonYapTarihField;
            }
            set {
                this.planlananSonYapTarihField = value;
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
        public System.Nullable<decimal> toplamErtelemeSuresi {
            get {
                return this.toplamErtelemeSuresiField;
            }
            set {
                this.toplamErtelemeSuresiField = value;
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Hasta", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dto.GetAsiTakvimBilgisiGet" +
        "irDto")]
    public partial class Hasta1 {
        
        private string adSoyadField;
        
        private System.Nullable<System.DateTime> birimeAtanmaTarihiField;
        
        private System.Nullable<int> cinsiyetField;
        
        private System.Nullable<decimal> dogumsirasiField;
        
        private System.Nullable<System.DateTime> dogumtarihiField;
        
        private string hastaTCField;
        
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
        public System.Nullable<decimal> dogumsirasi {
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
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetYWSHastaTemasDurumuParams", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dto.GetHastaTem" +
        "asDurumuDto")]
    public partial class GetYWSHastaTemasDurumuParams {
        
        private string HekimKimlikNoField;
        
        private string TcKimlikNoField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HekimKimlikNo {
            get {
                return this.HekimKimlikNoField;
            }
            set {
                this.HekimKimlikNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TcKimlikNo {
            get {
                return this.TcKimlikNoField;
            }
            set {
                this.TcKimlikNoField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetYWSHastaTemasDurumuResult", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dto.GetHastaTem" +
        "asDurumuDto")]
    public partial class GetYWSHastaTemasDurumuResult {
        
        private int durumField;
        
        private string mesajField;
        
        private Lanronix.SivitCare.Api.UssWcf.ServiceReference.sonuc5 sonucField;
        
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
        public Lanronix.SivitCare.Api.UssWcf.ServiceReference.sonuc5 sonuc {
            get {
                return this.sonucField;
            }
            set {
                this.sonucField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="sonuc", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dto.GetHastaTem" +
        "asDurumuDto")]
    public partial class sonuc5 {
        
        private string durumField;
        
        private System.Nullable<System.DateTime> temasRiskiBaslamaZamaniField;
        
        private System.Nullable<System.DateTime> temasRiskiBitisZamaniField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string durum {
            get {
                return this.durumField;
            }
            set {
                this.durumField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> temasRiskiBaslamaZamani {
            get {
                return this.temasRiskiBaslamaZamaniField;
            }
            set {
                this.temasRiskiBaslamaZamaniField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> temasRiskiBitisZamani {
            get {
                return this.temasRiskiBitisZamaniField;
            }
            set {
                this.temasRiskiBitisZamaniField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="YWSHbysHastaBilgisiSorgulamaParams", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dto.HbysHastaBil" +
        "gisiSorgulamaDto")]
    public partial class YWSHbysHastaBilgisiSorgulamaParams {
        
        private string AmbulansHastaNoField;
        
        private string HBYSNoField;
        
        private string HastaneKoduField;
        
        private string HastaneReferansNumarasiField;
        
        private string HekimKimlikNoField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AmbulansHastaNo {
            get {
                return this.AmbulansHastaNoField;
            }
            set {
                this.AmbulansHastaNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HBYSNo {
            get {
                return this.HBYSNoField;
            }
            set {
                this.HBYSNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HastaneKodu {
            get {
                return this.HastaneKoduField;
            }
            set {
                this.HastaneKoduField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HastaneReferansNumarasi {
            get {
                return this.HastaneReferansNumarasiField;
            }
            set {
                this.HastaneReferansNumarasiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HekimKimlikNo {
            get {
                return this.HekimKimlikNoField;
            }
            set {
                this.HekimKimlikNoField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="YWSHbysHastaBilgisiSorgulamaResult", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dto.HbysHasta" +
        "BilgisiSorgulamaDto")]
    public partial class YWSHbysHastaBilgisiSorgulamaResult {
        
        private int durumField;
        
        private string mesajField;
        
        private Lanronix.SivitCare.Api.UssWcf.ServiceReference.Sonuc6 sonucField;
        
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
        public Lanronix.SivitCare.Api.UssWcf.ServiceReference.Sonuc6 sonuc {
            get {
                return this.sonucField;
            }
            set {
                this.sonucField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Sonuc", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dto.HbysHastaBil" +
        "gisiSorgulamaDto")]
    public partial class Sonuc6 {
        
        private Lanronix.SivitCare.Api.UssWcf.ServiceReference.Operationresult operationResultField;
        
        private Lanronix.SivitCare.Api.UssWcf.ServiceReference.Returnentity returnEntityField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Lanronix.SivitCare.Api.UssWcf.ServiceReference.Operationresult operationResult {
            get {
                return this.operationResultField;
            }
            set {
                this.operationResultField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Lanronix.SivitCare.Api.UssWcf.ServiceReference.Returnentity returnEntity {
            get {
                return this.returnEntityField;
            }
            set {
                this.returnEntityField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Operationresult", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dto.HbysHasta" +
        "BilgisiSorgulamaDto")]
    public partial class Operationresult {
        
        private int resultCodeField;
        
        private string resultMessageField;
        
        private string resultMessageComplexField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int resultCode {
            get {
                return this.resultCodeField;
            }
            set {
                this.resultCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string resultMessage {
            get {
                return this.resultMessageField;
            }
            set {
                this.resultMessageField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string resultMessageComplex {
            get {
                return this.resultMessageComplexField;
            }
            set {
                this.resultMessageComplexField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Returnentity", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dto.HbysHasta" +
        "BilgisiSorgulamaDto")]
    public partial class Returnentity {
        
        private Lanronix.SivitCare.Api.UssWcf.ServiceReference.Fileresult FileResultField;
        
        private string informationField;
        
        private System.Nullable<decimal> integrationIDField;
        
        private bool statusField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Lanronix.SivitCare.Api.UssWcf.ServiceReference.Fileresult FileResult {
            get {
                return this.FileResultField;
            }
            set {
                this.FileResultField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string information {
            get {
                return this.informationField;
            }
            set {
                this.informationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> integrationID {
            get {
                return this.integrationIDField;
            }
            set {
                this.integrationIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Fileresult", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dto.HbysHasta" +
        "BilgisiSorgulamaDto")]
    public partial class Fileresult {
        
        private string ContentTypeField;
        
        private string FileContentsField;
        
        private string FileDownloadNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ContentType {
            get {
                return this.ContentTypeField;
            }
            set {
                this.ContentTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FileContents {
            get {
                return this.FileContentsField;
            }
            set {
                this.FileContentsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FileDownloadName {
            get {
                return this.FileDownloadNameField;
            }
            set {
                this.FileDownloadNameField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="YWSHbysDoktorOnayVermeResult", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dt" +
        "o.HbysHastaBilgisiSorgulamaDto")]
    public partial class YWSHbysDoktorOnayVermeResult {
        
        private int durumField;
        
        private string mesajField;
        
        private Lanronix.SivitCare.Api.UssWcf.ServiceReference.Sonuc11 sonucField;
        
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
        public Lanronix.SivitCare.Api.UssWcf.ServiceReference.Sonuc11 sonuc {
            get {
                return this.sonucField;
            }
            set {
                this.sonucField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Sonuc1", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dto.HbysHasta" +
        "BilgisiSorgulamaDto")]
    public partial class Sonuc11 {
        
        private string bilgiField;
        
        private bool durumField;
        
        private string takipIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string bilgi {
            get {
                return this.bilgiField;
            }
            set {
                this.bilgiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool durum {
            get {
                return this.durumField;
            }
            set {
                this.durumField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string takipId {
            get {
                return this.takipIdField;
            }
            set {
                this.takipIdField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="YWSTetkikMukerrerSorgulamaParams", Namespace="http://schemas.datacontract.org/2004/07/USS" +
        "Svc.Class.Dto.YWSTetkikMukerrerSorgulamaDto")]
    public partial class YWSTetkikMukerrerSorgulamaParams {
        
        private string HastaKimlikBilgisiField;
        
        private string HastaneReferansNumarasiField;
        
        private string HekimBransField;
        
        private string HekimKimlikBilgisiField;
        
        private string LoincKoduField;
        
        private string SutKoduField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HastaKimlikBilgisi {
            get {
                return this.HastaKimlikBilgisiField;
            }
            set {
                this.HastaKimlikBilgisiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HastaneReferansNumarasi {
            get {
                return this.HastaneReferansNumarasiField;
            }
            set {
                this.HastaneReferansNumarasiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HekimBrans {
            get {
                return this.HekimBransField;
            }
            set {
                this.HekimBransField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HekimKimlikBilgisi {
            get {
                return this.HekimKimlikBilgisiField;
            }
            set {
                this.HekimKimlikBilgisiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LoincKodu {
            get {
                return this.LoincKoduField;
            }
            set {
                this.LoincKoduField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SutKodu {
            get {
                return this.SutKoduField;
            }
            set {
                this.SutKoduField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="YWSTetkikMukerrerSorgulamaResult", Namespace="http://schemas.datacontract.org/2004/07" +
        "/USSSvc.Class.Dto.YWSTetkikMukerrerSorgulamaDto")]
    public partial class YWSTetkikMukerrerSorgulamaResult {
        
        private int durumField;
        
        private string mesajField;
        
        private Lanronix.SivitCare.Api.UssWcf.ServiceReference.sonuc7[] sonucField;
        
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
        public Lanronix.SivitCare.Api.UssWcf.ServiceReference.sonuc7[] sonuc {
            get {
                return this.sonucField;
            }
            set {
                this.sonucField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="sonuc", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dt" +
        "o.YWSTetkikMukerrerSorgulamaDto")]
    public partial class sonuc7 {
        
        private System.Nullable<System.DateTime> gerceklesmeZamaniField;
        
        private string hastaneAdiField;
        
        private string klinikAdiField;
        
        private Lanronix.SivitCare.Api.UssWcf.ServiceReference.tetkikSonucBilgileri[] tetkikSonucBilgileriField;
        
        private System.Nullable<System.DateTime> tetkikSonucTarihiField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> gerceklesmeZamani {
            get {
                return this.gerceklesmeZamaniField;
            }
            set {
                this.gerceklesmeZamaniField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string hastaneAdi {
            get {
                return this.hastaneAdiField;
            }
            set {
                this.hastaneAdiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string klinikAdi {
            get {
                return this.klinikAdiField;
            }
            set {
                this.klinikAdiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Lanronix.SivitCare.Api.UssWcf.ServiceReference.tetkikSonucBilgileri[] tetkikSonucBilgileri {
            get {
                return this.tetkikSonucBilgileriField;
            }
            set {
                this.tetkikSonucBilgileriField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> tetkikSonucTarihi {
            get {
                return this.tetkikSonucTarihiField;
            }
            set {
                this.tetkikSonucTarihiField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="tetkikSonucBilgileri", Namespace="http://schemas.datacontract.org/2004/07/" +
        "USSSvc.Class.Dto.YWSTetkikMukerrerSorgulamaDto")]
    public partial class tetkikSonucBilgileri {
        
        private string loincKoduField;
        
        private string tetkikSonucParametreAdiField;
        
        private string tetkikSonucuField;
        
        private string tetkikSonucuBirimiField;
        
        private string tetkikSonucuReferansDegerAraligindaMiField;
        
        private string tetkikSonucuReferansDegeriField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string loincKodu {
            get {
                return this.loincKoduField;
            }
            set {
                this.loincKoduField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string tetkikSonucParametreAdi {
            get {
                return this.tetkikSonucParametreAdiField;
            }
            set {
                this.tetkikSonucParametreAdiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string tetkikSonucu {
            get {
                return this.tetkikSonucuField;
            }
            set {
                this.tetkikSonucuField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string tetkikSonucuBirimi {
            get {
                return this.tetkikSonucuBirimiField;
            }
            set {
                this.tetkikSonucuBirimiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string tetkikSonucuReferansDegerAraligindaMi {
            get {
                return this.tetkikSonucuReferansDegerAraligindaMiField;
            }
            set {
                this.tetkikSonucuReferansDegerAraligindaMiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string tetkikSonucuReferansDegeri {
            get {
                return this.tetkikSonucuReferansDegeriField;
            }
            set {
                this.tetkikSonucuReferansDegeriField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetIslemBanaAitDegilListeleResult", Namespace="http://schemas.datacontract.o" +
        "rg/2004/07/USSSvc.Class.Dto.GetIslemBanaAitDegilListeleDto")]
    public partial class GetIslemBanaAitDegilListeleResult {
        
        private int durumField;
        
        private string mesajField;
        
        private Lanronix.SivitCare.Api.UssWcf.ServiceReference.sonuc8[] sonucField;
        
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
        public Lanronix.SivitCare.Api.UssWcf.ServiceReference.sonuc8[] sonuc {
            get {
                return this.sonucField;
            }
            set {
                this.sonucField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="sonuc", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Cla" +
        "ss.Dto.GetIslemBanaAitDegilListeleDto")]
    public partial class sonuc8 {
        
        private string hastaneField;
        
        private string islemAdiField;
        
        private string islemKoduField;
        
        private string islemReferansNoField;
        
        private string sysTakipNoField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string hastane {
            get {
                return this.hastaneField;
            }
            set {
                this.hastaneField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string islemAdi {
            get {
                return this.islemAdiField;
            }
            set {
                this.islemAdiField = value;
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
        public string sysTakipNo {
            get {
                return this.sysTakipNoField;
            }
            set {
                this.sysTakipNoField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HtsHizmetKoduKontrolParams", Namespace="http://schemas.datacontract.org/2004/07/" +
        "USSSvc.Class.Dto.HtsHizmetKoduKontrolDto")]
    public partial class HtsHizmetKoduKontrolParams {
        
        private string[] SutKoduListField;
        
        private string SysTakipNoField;
        
        private string htsKoduField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] SutKoduList {
            get {
                return this.SutKoduListField;
            }
            set {
                this.SutKoduListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SysTakipNo {
            get {
                return this.SysTakipNoField;
            }
            set {
                this.SysTakipNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string htsKodu {
            get {
                return this.htsKoduField;
            }
            set {
                this.htsKoduField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HtsHizmetKoduKontrolResult", Namespace="http://schemas.datacontract.org/2004/07/US" +
        "SSvc.Class.Dto.HtsHizmetKoduKontrolDto")]
    public partial class HtsHizmetKoduKontrolResult {
        
        private string durumField;
        
        private Lanronix.SivitCare.Api.UssWcf.ServiceReference.HtsHizmetKoduKontrolSonucDto sonucField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string durum {
            get {
                return this.durumField;
            }
            set {
                this.durumField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Lanronix.SivitCare.Api.UssWcf.ServiceReference.HtsHizmetKoduKontrolSonucDto sonuc {
            get {
                return this.sonucField;
            }
            set {
                this.sonucField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HtsHizmetKoduKontrolSonucDto", Namespace="http://schemas.datacontract.org/2" +
        "004/07/USSSvc.Class.Dto.HtsHizmetKoduKontrolDto")]
    public partial class HtsHizmetKoduKontrolSonucDto {
        
        private bool gecerliMiField;
        
        private System.Nullable<System.DateTime> islemTarihiField;
        
        private string klinikKoduField;
        
        private string sutKoduField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool gecerliMi {
            get {
                return this.gecerliMiField;
            }
            set {
                this.gecerliMiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> islemTarihi {
            get {
                return this.islemTarihiField;
            }
            set {
                this.islemTarihiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string klinikKodu {
            get {
                return this.klinikKoduField;
            }
            set {
                this.klinikKoduField = value;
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
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetHtsHastaBilgiResult", Namespace="http://schemas.datacontract.org/2004/07" +
        "/USSSvc.Class.Dto.GetHtsHastaBilgiDto")]
    public partial class GetHtsHastaBilgiResult {
        
        private int durumField;
        
        private Lanronix.SivitCare.Api.UssWcf.ServiceReference.GetHtsHastaBilgiSonucDto sonucField;
        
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
        public Lanronix.SivitCare.Api.UssWcf.ServiceReference.GetHtsHastaBilgiSonucDto sonuc {
            get {
                return this.sonucField;
            }
            set {
                this.sonucField = value;
            }
        }
    }
}
