namespace Lanronix.SivitCare.Api.UssWcf.ServiceReference {
    using System.Runtime.Serialization;
    using System;
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetHtsHastaBilgiSonucDto", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dto.GetHtsHastaBilgiDto")]
    public class GetHtsHastaBilgiSonucDto {
        
        private string adiField;
        
        private string cinsiyetField;
        
        private string pasaportField;
        
        private string soyadiField;
        
        private string ulkeKoduField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string adi {
            get {
                return this.adiField;
            }
            set {
                this.adiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string cinsiyet {
            get {
                return this.cinsiyetField;
            }
            set {
                this.cinsiyetField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string pasaport {
            get {
                return this.pasaportField;
            }
            set {
                this.pasaportField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string soyadi {
            get {
                return this.soyadiField;
            }
            set {
                this.soyadiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ulkeKodu {
            get {
                return this.ulkeKoduField;
            }
            set {
                this.ulkeKoduField = value;
            }
        }
    }
}


namespace Lanronix.SivitCare.Api.UssWcf.ServiceReference {
    using System.Runtime.Serialization;
    using System;
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetYWSAdSoyadGizlilikDurumuResult", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dto.GetAdSoyadGizlilikDurumuDt" +
        "o")]
    public class GetYWSAdSoyadGizlilikDurumuResult {
        
        private int durumField;
        
        private string mesajField;
        
        private bool sonucField;
        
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
        public bool sonuc {
            get {
                return this.sonucField;
            }
            set {
                this.sonucField = value;
            }
        }
    }
}


namespace Lanronix.SivitCare.Api.UssWcf.ServiceReference {
    using System.Runtime.Serialization;
    using System;
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BaseAttribute", Namespace="http://schemas.datacontract.org/2004/07/USSSysClasses.Class.Base")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.BaseVersionAttribute))]
    public class BaseAttribute {
        
        private string ValueField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Value {
            get {
                return this.ValueField;
            }
            set {
                this.ValueField = value;
            }
        }
    }
}


namespace Lanronix.SivitCare.Api.UssWcf.ServiceReference {
    using System.Runtime.Serialization;
    using System;
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BaseVersionAttribute", Namespace="http://schemas.datacontract.org/2004/07/USSSysClasses.Class.Base")]
    public class BaseVersionAttribute : Lanronix.SivitCare.Api.UssWcf.ServiceReference.BaseAttribute {
        
        private string CodeField;
        
        private string CodeSystemGuidField;
        
        private string VersionField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code {
            get {
                return this.CodeField;
            }
            set {
                this.CodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CodeSystemGuid {
            get {
                return this.CodeSystemGuidField;
            }
            set {
                this.CodeSystemGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Version {
            get {
                return this.VersionField;
            }
            set {
                this.VersionField = value;
            }
        }
    }
}


namespace Lanronix.SivitCare.Api.UssWcf.ServiceReference {
    using System.Runtime.Serialization;
    using System;
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetReceteBilgisiByTckimlikNoReceteNoResult", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dto.GetReceteBilgisiByTckimlikNoRec" +
        "eteNoDto")]
    public class GetReceteBilgisiByTckimlikNoReceteNoResult {
        
        private int durumField;
        
        private string mesajField;
        
        private Lanronix.SivitCare.Api.UssWcf.ServiceReference.sonuc9 sonucField;
        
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
        public Lanronix.SivitCare.Api.UssWcf.ServiceReference.sonuc9 sonuc {
            get {
                return this.sonucField;
            }
            set {
                this.sonucField = value;
            }
        }
    }
}


namespace Lanronix.SivitCare.Api.UssWcf.ServiceReference {
    using System.Runtime.Serialization;
    using System;
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="sonuc", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dto.GetReceteBilgisiByTckimlikNoRec" +
        "eteNoDto")]
    public class sonuc9 {
        
        private Lanronix.SivitCare.Api.UssWcf.ServiceReference.ReceteBilgisi RECETE_BILGISIField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Lanronix.SivitCare.Api.UssWcf.ServiceReference.ReceteBilgisi RECETE_BILGISI {
            get {
                return this.RECETE_BILGISIField;
            }
            set {
                this.RECETE_BILGISIField = value;
            }
        }
    }
}


namespace Lanronix.SivitCare.Api.UssWcf.ServiceReference {
    using System.Runtime.Serialization;
    using System;
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReceteBilgisi", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dto.GetReceteBilgisiByTckimlikNo" +
        "ReceteNoDto")]
    public class ReceteBilgisi {
        
        private Lanronix.SivitCare.Api.UssWcf.ServiceReference.BaseAttribute HEKIM_KIMLIK_NUMARASIField;
        
        private Lanronix.SivitCare.Api.UssWcf.ServiceReference.IlacBilgisi[] ILAC_BILGISIField;
        
        private Lanronix.SivitCare.Api.UssWcf.ServiceReference.BaseAttribute RECETE_NUMARASIField;
        
        private Lanronix.SivitCare.Api.UssWcf.ServiceReference.BaseAttribute RECETE_TARIHIField;
        
        private Lanronix.SivitCare.Api.UssWcf.ServiceReference.BaseVersionAttribute RECETE_TURUField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Lanronix.SivitCare.Api.UssWcf.ServiceReference.BaseAttribute HEKIM_KIMLIK_NUMARASI {
            get {
                return this.HEKIM_KIMLIK_NUMARASIField;
            }
            set {
                this.HEKIM_KIMLIK_NUMARASIField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Lanronix.SivitCare.Api.UssWcf.ServiceReference.IlacBilgisi[] ILAC_BILGISI {
            get {
                return this.ILAC_BILGISIField;
            }
            set {
                this.ILAC_BILGISIField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Lanronix.SivitCare.Api.UssWcf.ServiceReference.BaseAttribute RECETE_NUMARASI {
            get {
                return this.RECETE_NUMARASIField;
            }
            set {
                this.RECETE_NUMARASIField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Lanronix.SivitCare.Api.UssWcf.ServiceReference.BaseAttribute RECETE_TARIHI {
            get {
                return this.RECETE_TARIHIField;
            }
            set {
                this.RECETE_TARIHIField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Lanronix.SivitCare.Api.UssWcf.ServiceReference.BaseVersionAttribute RECETE_TURU {
            get {
                return this.RECETE_TURUField;
            }
            set {
                this.RECETE_TURUField = value;
            }
        }
    }
}


namespace Lanronix.SivitCare.Api.UssWcf.ServiceReference {
    using System.Runtime.Serialization;
    using System;
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="IlacBilgisi", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dto.GetReceteBilgisiByTckimlikNo" +
        "ReceteNoDto")]
    public class IlacBilgisi {
        
        private Lanronix.SivitCare.Api.UssWcf.ServiceReference.BaseAttribute ILAC_ACIKLAMAField;
        
        private Lanronix.SivitCare.Api.UssWcf.ServiceReference.BaseAttribute ILAC_ADIField;
        
        private Lanronix.SivitCare.Api.UssWcf.ServiceReference.BaseAttribute ILAC_BARKODUField;
        
        private Lanronix.SivitCare.Api.UssWcf.ServiceReference.BaseAttribute ILAC_KULLANIM_DOZUField;
        
        private Lanronix.SivitCare.Api.UssWcf.ServiceReference.BaseAttribute ILAC_KULLANIM_PERIYODUField;
        
        private Lanronix.SivitCare.Api.UssWcf.ServiceReference.BaseVersionAttribute ILAC_KULLANIM_PERIYODU_BIRIMIField;
        
        private Lanronix.SivitCare.Api.UssWcf.ServiceReference.BaseAttribute ILAC_KULLANIM_SAYISIField;
        
        private Lanronix.SivitCare.Api.UssWcf.ServiceReference.BaseVersionAttribute ILAC_KULLANIM_SEKLIField;
        
        private Lanronix.SivitCare.Api.UssWcf.ServiceReference.BaseAttribute KUTU_ADETIField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Lanronix.SivitCare.Api.UssWcf.ServiceReference.BaseAttribute ILAC_ACIKLAMA {
            get {
                return this.ILAC_ACIKLAMAField;
            }
            set {
                this.ILAC_ACIKLAMAField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Lanronix.SivitCare.Api.UssWcf.ServiceReference.BaseAttribute ILAC_ADI {
            get {
                return this.ILAC_ADIField;
            }
            set {
                this.ILAC_ADIField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Lanronix.SivitCare.Api.UssWcf.ServiceReference.BaseAttribute ILAC_BARKODU {
            get {
                return this.ILAC_BARKODUField;
            }
            set {
                this.ILAC_BARKODUField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Lanronix.SivitCare.Api.UssWcf.ServiceReference.BaseAttribute ILAC_KULLANIM_DOZU {
            get {
                return this.ILAC_KULLANIM_DOZUField;
            }
            set {
                this.ILAC_KULLANIM_DOZUField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Lanronix.SivitCare.Api.UssWcf.ServiceReference.BaseAttribute ILAC_KULLANIM_PERIYODU {
            get {
                return this.ILAC_KULLANIM_PERIYODUField;
            }
            set {
                this.ILAC_KULLANIM_PERIYODUField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Lanronix.SivitCare.Api.UssWcf.ServiceReference.BaseVersionAttribute ILAC_KULLANIM_PERIYODU_BIRIMI {
            get {
                return this.ILAC_KULLANIM_PERIYODU_BIRIMIField;
            }
            set {
                this.ILAC_KULLANIM_PERIYODU_BIRIMIField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Lanronix.SivitCare.Api.UssWcf.ServiceReference.BaseAttribute ILAC_KULLANIM_SAYISI {
            get {
                return this.ILAC_KULLANIM_SAYISIField;
            }
            set {
                this.ILAC_KULLANIM_SAYISIField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Lanronix.SivitCare.Api.UssWcf.ServiceReference.BaseVersionAttribute ILAC_KULLANIM_SEKLI {
            get {
                return this.ILAC_KULLANIM_SEKLIField;
            }
            set {
                this.ILAC_KULLANIM_SEKLIField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Lanronix.SivitCare.Api.UssWcf.ServiceReference.BaseAttribute KUTU_ADETI {
            get {
                return this.KUTU_ADETIField;
            }
            set {
                this.KUTU_ADETIField = value;
            }
        }
    }
}


namespace Lanronix.SivitCare.Api.UssWcf.ServiceReference {
    using System.Runtime.Serialization;
    using System;
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetYWSSGKHizmetSorgulamaBySGKTakipNoResult", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dto.GetYWSSGKHizmetSorgulamaBySGKTa" +
        "kipNoDto")]
    public class GetYWSSGKHizmetSorgulamaBySGKTakipNoResult {
        
        private int durumField;
        
        private string mesajField;
        
        private Lanronix.SivitCare.Api.UssWcf.ServiceReference.sonuc10[] sonucField;
        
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
        public Lanronix.SivitCare.Api.UssWcf.ServiceReference.sonuc10[] sonuc {
            get {
                return this.sonucField;
            }
            set {
                this.sonucField = value;
            }
        }
    }
}


namespace Lanronix.SivitCare.Api.UssWcf.ServiceReference {
    using System.Runtime.Serialization;
    using System;
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="sonuc", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dto.GetYWSSGKHizmetSorgulamaBySGKTaki" +
        "pNoDto")]
    public class sonuc10 {
        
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


namespace Lanronix.SivitCare.Api.UssWcf.ServiceReference {
    using System.Runtime.Serialization;
    using System;
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Sonuc", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dto")]
    public class Sonuc12 {
        
        private string hekimKimlikNumarasiField;
        
        private string hekimTelefonNumarasiField;
        
        private string mesajDetayiField;
        
        private System.DateTime mesajTarihiField;
        
        private string mhrsRandevuNumarasiField;
        
        private string mhrsTalepNumarasiField;
        
        private string sysTakipNoField;
        
        private string tcKimlikNoField;
        
        private int tibbiMesajPersonelKoduField;
        
        private int yonlendirmeKlinikKoduField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string hekimKimlikNumarasi {
            get {
                return this.hekimKimlikNumarasiField;
            }
            set {
                this.hekimKimlikNumarasiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string hekimTelefonNumarasi {
            get {
                return this.hekimTelefonNumarasiField;
            }
            set {
                this.hekimTelefonNumarasiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string mesajDetayi {
            get {
                return this.mesajDetayiField;
            }
            set {
                this.mesajDetayiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime mesajTarihi {
            get {
                return this.mesajTarihiField;
            }
            set {
                this.mesajTarihiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string mhrsRandevuNumarasi {
            get {
                return this.mhrsRandevuNumarasiField;
            }
            set {
                this.mhrsRandevuNumarasiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string mhrsTalepNumarasi {
            get {
                return this.mhrsTalepNumarasiField;
            }
            set {
                this.mhrsTalepNumarasiField = value;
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
        public string tcKimlikNo {
            get {
                return this.tcKimlikNoField;
            }
            set {
                this.tcKimlikNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int tibbiMesajPersonelKodu {
            get {
                return this.tibbiMesajPersonelKoduField;
            }
            set {
                this.tibbiMesajPersonelKoduField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int yonlendirmeKlinikKodu {
            get {
                return this.yonlendirmeKlinikKoduField;
            }
            set {
                this.yonlendirmeKlinikKoduField = value;
            }
        }
    }
}


namespace Lanronix.SivitCare.Api.UssWcf.ServiceReference {
    using System.Runtime.Serialization;
    using System;
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetKisiyeAitGebelikBildirimListesiResult", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dto")]
    public class GetKisiyeAitGebelikBildirimListesiResult {
        
        private System.Nullable<int> durumField;
        
        private string mesajField;
        
        private Lanronix.SivitCare.Api.UssWcf.ServiceReference.GebelikBildirimDto sonucField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> durum {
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
        public Lanronix.SivitCare.Api.UssWcf.ServiceReference.GebelikBildirimDto sonuc {
            get {
                return this.sonucField;
            }
            set {
                this.sonucField = value;
            }
        }
    }
}


namespace Lanronix.SivitCare.Api.UssWcf.ServiceReference {
    using System.Runtime.Serialization;
    using System;
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GebelikBildirimDto", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dto")]
    public class GebelikBildirimDto {
        
        private Lanronix.SivitCare.Api.UssWcf.ServiceReference.GebelikBildirimBilgiDto[] gebelikBildirimField;
        
        private Lanronix.SivitCare.Api.UssWcf.ServiceReference.HastaBilgiDto hastaField;
        
        private bool riskliGebelikField;
        
        private string riskliGebelikDetayiField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Lanronix.SivitCare.Api.UssWcf.ServiceReference.GebelikBildirimBilgiDto[] gebelikBildirim {
            get {
                return this.gebelikBildirimField;
            }
            set {
                this.gebelikBildirimField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Lanronix.SivitCare.Api.UssWcf.ServiceReference.HastaBilgiDto hasta {
            get {
                return this.hastaField;
            }
            set {
                this.hastaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool riskliGebelik {
            get {
                return this.riskliGebelikField;
            }
            set {
                this.riskliGebelikField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string riskliGebelikDetayi {
            get {
                return this.riskliGebelikDetayiField;
            }
            set {
                this.riskliGebelikDetayiField = value;
            }
        }
    }
}


namespace Lanronix.SivitCare.Api.UssWcf.ServiceReference {
    using System.Runtime.Serialization;
    using System;
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GebelikBildirimBilgiDto", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dto")]
    public class GebelikBildirimBilgiDto {
        
        private System.Nullable<System.DateTime> gonderimZamaniField;
        
        private string hekimAdSoyadField;
        
        private System.Nullable<System.DateTime> islemzamaniField;
        
        private System.Nullable<int> kangrubuField;
        
        private string kurumAdiField;
        
        private System.Nullable<System.DateTime> sonadettarihiField;
        
        private string sysTakipNoField;
        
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
        public System.Nullable<System.DateTime> islemzamani {
            get {
                return this.islemzamaniField;
            }
            set {
                this.islemzamaniField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> kangrubu {
            get {
                return this.kangrubuField;
            }
            set {
                this.kangrubuField = value;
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
        public System.Nullable<System.DateTime> sonadettarihi {
            get {
                return this.sonadettarihiField;
            }
            set {
                this.sonadettarihiField = value;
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


namespace Lanronix.SivitCare.Api.UssWcf.ServiceReference {
    using System.Runtime.Serialization;
    using System;
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HastaBilgiDto", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dto")]
    public class HastaBilgiDto {
        
        private string adSoyadField;
        
        private System.Nullable<System.DateTime> birimeAtanmaTarihiField;
        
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
        public string hastaTC {
            get {
                return this.hastaTCField;
            }
            set {
                this.hastaTCField = value;
            }
        }
    }
}


namespace Lanronix.SivitCare.Api.UssWcf.ServiceReference {
    using System.Runtime.Serialization;
    using System;
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetKisiyeAitGebelikBildirimSonucListesiResult", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dto")]
    public class GetKisiyeAitGebelikBildirimSonucListesiResult {
        
        private System.Nullable<int> durumField;
        
        private string mesajField;
        
        private Lanronix.SivitCare.Api.UssWcf.ServiceReference.GebelikBildirimKisiyeAitDto sonucField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> durum {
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
        public Lanronix.SivitCare.Api.UssWcf.ServiceReference.GebelikBildirimKisiyeAitDto sonuc {
            get {
                return this.sonucField;
            }
            set {
                this.sonucField = value;
            }
        }
    }
}


namespace Lanronix.SivitCare.Api.UssWcf.ServiceReference {
    using System.Runtime.Serialization;
    using System;
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GebelikBildirimKisiyeAitDto", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dto")]
    public class GebelikBildirimKisiyeAitDto {
        
        private Lanronix.SivitCare.Api.UssWcf.ServiceReference.GebelikBildirimBilgiKisiyeAitDto[] gebelikSonucuField;
        
        private Lanronix.SivitCare.Api.UssWcf.ServiceReference.gebelikSonucuERaporDto[] gebelikSonucuERaporField;
        
        private Lanronix.SivitCare.Api.UssWcf.ServiceReference.HastaBilgiKisiyeAitDto hastaField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Lanronix.SivitCare.Api.UssWcf.ServiceReference.GebelikBildirimBilgiKisiyeAitDto[] gebelikSonucu {
            get {
                return this.gebelikSonucuField;
            }
            set {
                this.gebelikSonucuField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Lanronix.SivitCare.Api.UssWcf.ServiceReference.gebelikSonucuERaporDto[] gebelikSonucuERapor {
            get {
                return this.gebelikSonucuERaporField;
            }
            set {
                this.gebelikSonucuERaporField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Lanronix.SivitCare.Api.UssWcf.ServiceReference.HastaBilgiKisiyeAitDto hasta {
            get {
                return this.hastaField;
            }
            set {
                this.hastaField = value;
            }
        }
    }
}


namespace Lanronix.SivitCare.Api.UssWcf.ServiceReference {
    using System.Runtime.Serialization;
    using System;
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GebelikBildirimBilgiKisiyeAitDto", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dto")]
    public class GebelikBildirimBilgiKisiyeAitDto {
        
        private string gebelikBildirimSYSTakipNoField;
        
        private System.Nullable<System.DateTime> gebeliksonlanmatarihiField;
        
        private System.Nullable<decimal> gebeliksonucuField;
        
        private string gebeliksonucuadField;
        
        private System.Nullable<System.DateTime> gonderimZamaniField;
        
        private string hekimAdSoyadField;
        
        private System.Nullable<System.DateTime> islemzamaniField;
        
        private string kurumAdiField;
        
        private System.Nullable<System.DateTime> sonadettarihiField;
        
        private string sysTakipNoField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string gebelikBildirimSYSTakipNo {
            get {
                return this.gebelikBildirimSYSTakipNoField;
            }
            set {
                this.gebelikBildirimSYSTakipNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> gebeliksonlanmatarihi {
            get {
                return this.gebeliksonlanmatarihiField;
            }
            set {
                this.gebeliksonlanmatarihiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> gebeliksonucu {
            get {
                return this.gebeliksonucuField;
            }
            set {
                this.gebeliksonucuField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string gebeliksonucuad {
            get {
                return this.gebeliksonucuadField;
            }
            set {
                this.gebeliksonucuadField = value;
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
        public System.Nullable<System.DateTime> islemzamani {
            get {
                return this.islemzamaniField;
            }
            set {
                this.islemzamaniField = value;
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
        public System.Nullable<System.DateTime> sonadettarihi {
            get {
                return this.sonadettarihiField;
            }
            set {
                this.sonadettarihiField = value;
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

#pragma warning restore
