namespace Lanronix.SivitCare.Api.UssWcf.ServiceReference {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetHastayaAitHekimMesajListesiResult", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dto")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.GetYWSPoliceDetayResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.Sonuc3[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.Sonuc3))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.Transferkonulari[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.Transferkonulari))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.Sigortalibilgileri))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.Teminatlistesi[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.Teminatlistesi))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.GetYWSHastaHekimBirimBilgisiParams))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.GetYWSHastaHekimBirimBilgisiResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.birimBilgileri))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.GetYWSAsiTakvimBilgisiGetirResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.Sonuc4))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.Asitakvimi[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.Asitakvimi))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.Hasta1))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.GetYWSHastaTemasDurumuParams))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.GetYWSHastaTemasDurumuResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.sonuc5))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.YWSHbysHastaBilgisiSorgulamaParams))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.YWSHbysHastaBilgisiSorgulamaResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.Sonuc6))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.Operationresult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.Returnentity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.Fileresult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.YWSHbysDoktorOnayVermeResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.Sonuc11))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.YWSTetkikMukerrerSorgulamaParams))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.YWSTetkikMukerrerSorgulamaResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.sonuc7[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.sonuc7))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.tetkikSonucBilgileri[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.tetkikSonucBilgileri))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.GetIslemBanaAitDegilListeleResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.sonuc8[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.sonuc8))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.HtsHizmetKoduKontrolParams))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.HtsHizmetKoduKontrolResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.HtsHizmetKoduKontrolSonucDto))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(decimal[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(string[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.GetHtsHastaBilgiResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.GetHtsHastaBilgiSonucDto))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.GetYWSAdSoyadGizlilikDurumuResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.BaseAttribute))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.BaseVersionAttribute))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.GetReceteBilgisiByTckimlikNoReceteNoResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.sonuc9))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.ReceteBilgisi))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.IlacBilgisi[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.IlacBilgisi))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.GetYWSSGKHizmetSorgulamaBySGKTakipNoResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.sonuc10[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.sonuc10))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.GetYWSSGKHizmetSorgulamaResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.sonuc2[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.sonuc2))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.GetHastaneIstemListeleResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.Sonuc))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.Istemdetay[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.Istemdetay))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.USSPaketKayitCevap))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.GunlukVeriSorgulamaCevap))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.GetKisiyeAitAsiListesiResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.sonuc1))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.asiKisi[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.asiKisi))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.hasta))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.Sonuc12[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.Sonuc12))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.GetKisiyeAitGebelikBildirimListesiResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.GebelikBildirimDto))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.GebelikBildirimBilgiDto[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.GebelikBildirimBilgiDto))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.HastaBilgiDto))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.GetKisiyeAitGebelikBildirimSonucListesiResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.GebelikBildirimKisiyeAitDto))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.GebelikBildirimBilgiKisiyeAitDto[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.GebelikBildirimBilgiKisiyeAitDto))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.gebelikSonucuERaporDto[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.gebelikSonucuERaporDto))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.HastaBilgiKisiyeAitDto))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.USSServiceEPaketTuru))]
    public partial class GetHastayaAitHekimMesajListesiResult {
        
        private int durumField;
        
        private object mesajField;
        
        private Lanronix.SivitCare.Api.UssWcf.ServiceReference.Sonuc12[] sonucField;
        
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
        public object mesaj {
            get {
                return this.mesajField;
            }
            set {
                this.mesajField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Lanronix.SivitCare.Api.UssWcf.ServiceReference.Sonuc12[] sonuc {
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
    [System.Runtime.Serialization.DataContractAttribute(Name="GetYWSPoliceDetayResult", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dto.GetPoliceDetayDto")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.Sonuc3[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.Sonuc3))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.Transferkonulari[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.Transferkonulari))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.Sigortalibilgileri))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.Teminatlistesi[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.Teminatlistesi))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.GetYWSHastaHekimBirimBilgisiParams))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.GetYWSHastaHekimBirimBilgisiResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.birimBilgileri))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.GetYWSAsiTakvimBilgisiGetirResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.Sonuc4))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.Asitakvimi[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.Asitakvimi))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.Hasta1))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.GetYWSHastaTemasDurumuParams))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.GetYWSHastaTemasDurumuResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.sonuc5))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.YWSHbysHastaBilgisiSorgulamaParams))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.YWSHbysHastaBilgisiSorgulamaResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.Sonuc6))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.Operationresult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.Returnentity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.Fileresult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.YWSHbysDoktorOnayVermeResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.Sonuc11))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.YWSTetkikMukerrerSorgulamaParams))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.YWSTetkikMukerrerSorgulamaResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.sonuc7[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.sonuc7))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.tetkikSonucBilgileri[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.tetkikSonucBilgileri))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.GetIslemBanaAitDegilListeleResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.sonuc8[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.sonuc8))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.HtsHizmetKoduKontrolParams))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.HtsHizmetKoduKontrolResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.HtsHizmetKoduKontrolSonucDto))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(decimal[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(string[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.GetHtsHastaBilgiResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.GetHtsHastaBilgiSonucDto))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.GetYWSAdSoyadGizlilikDurumuResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.BaseAttribute))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.BaseVersionAttribute))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.GetReceteBilgisiByTckimlikNoReceteNoResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.sonuc9))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.ReceteBilgisi))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.IlacBilgisi[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.IlacBilgisi))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.GetYWSSGKHizmetSorgulamaBySGKTakipNoResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.sonuc10[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.sonuc10))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.GetYWSSGKHizmetSorgulamaResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.sonuc2[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.sonuc2))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.GetHastaneIstemListeleResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.Sonuc))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.Istemdetay[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.Istemdetay))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.USSPaketKayitCevap))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.GunlukVeriSorgulamaCevap))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.GetKisiyeAitAsiListesiResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.sonuc1))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.asiKisi[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.asiKisi))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.hasta))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.GetHastayaAitHekimMesajListesiResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.Sonuc12[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.Sonuc12))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.GetKisiyeAitGebelikBildirimListesiResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.GebelikBildirimDto))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.GebelikBildirimBilgiDto[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.GebelikBildirimBilgiDto))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.HastaBilgiDto))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.GetKisiyeAitGebelikBildirimSonucListesiResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.GebelikBildirimKisiyeAitDto))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.GebelikBildirimBilgiKisiyeAitDto[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.GebelikBildirimBilgiKisiyeAitDto))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.gebelikSonucuERaporDto[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.gebelikSonucuERaporDto))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.HastaBilgiKisiyeAitDto))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Lanronix.SivitCare.Api.UssWcf.ServiceReference.USSServiceEPaketTuru))]
    public partial class GetYWSPoliceDetayResult {
        
        private int durumField;
        
        private object mesajField;
        
        private Lanronix.SivitCare.Api.UssWcf.ServiceReference.Sonuc3[] sonucField;
        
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
        public object mesaj {
            get {
                return this.mesajField;
            }
            set {
                this.mesajField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Lanronix.SivitCare.Api.UssWcf.ServiceReference.Sonuc3[] sonuc {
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
    [System.Runtime.Serialization.DataContractAttribute(Name="Sonuc", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dto.GetPoliceDetayDto")]
    public partial class Sonuc3 {
        
        private string acenteNoField;
        
        private System.DateTime policeBaslangicTarihiField;
        
        private System.DateTime policeBitisTarihiField;
        
        private string policeNoField;
        
        private string sigortaEttirenAdField;
        
        private string sigortaEttirenSoyadField;
        
        private string sirketAdiField;
        
        private string sirketKoduField;
        
        private Lanronix.SivitCare.Api.UssWcf.ServiceReference.Transferkonulari[] transferKonulariField;
        
        private string yenilemeNoField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string acenteNo {
            get {
                return this.acenteNoField;
            }
            set {
                this.acenteNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime policeBaslangicTarihi {
            get {
                return this.policeBaslangicTarihiField;
            }
            set {
                this.policeBaslangicTarihiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime policeBitisTarihi {
            get {
                return this.policeBitisTarihiField;
            }
            set {
                this.policeBitisTarihiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string policeNo {
            get {
                return this.policeNoField;
            }
            set {
                this.policeNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sigortaEttirenAd {
            get {
                return this.sigortaEttirenAdField;
            }
            set {
                this.sigortaEttirenAdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sigortaEttirenSoyad {
            get {
                return this.sigortaEttirenSoyadField;
            }
            set {
                this.sigortaEttirenSoyadField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sirketAdi {
            get {
                return this.sirketAdiField;
            }
            set {
                this.sirketAdiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sirketKodu {
            get {
                return this.sirketKoduField;
            }
            set {
                this.sirketKoduField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Lanronix.SivitCare.Api.UssWcf.ServiceReference.Transferkonulari[] transferKonulari {
            get {
                return this.transferKonulariField;
            }
            set {
                this.transferKonulariField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string yenilemeNo {
            get {
                return this.yenilemeNoField;
            }
            set {
                this.yenilemeNoField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Transferkonulari", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dto.GetPoliceDetayDto")]
    public partial class Transferkonulari {
        
        private Lanronix.SivitCare.Api.UssWcf.ServiceReference.Sigortalibilgileri sigortaliBilgileriField;
        
        private Lanronix.SivitCare.Api.UssWcf.ServiceReference.Teminatlistesi[] teminatListesiField;
        
        private string urunTipField;
        
        private string urunTipAciklamaField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Lanronix.SivitCare.Api.UssWcf.ServiceReference.Sigortalibilgileri sigortaliBilgileri {
            get {
                return this.sigortaliBilgileriField;
            }
            set {
                this.sigortaliBilgileriField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Lanronix.SivitCare.Api.UssWcf.ServiceReference.Teminatlistesi[] teminatListesi {
            get {
                return this.teminatListesiField;
            }
            set {
                this.teminatListesiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string urunTip {
            get {
                return this.urunTipField;
            }
            set {
                this.urunTipField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string urunTipAciklama {
            get {
                return this.urunTipAciklamaField;
            }
            set {
                this.urunTipAciklamaField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Sigortalibilgileri", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dto.GetPoliceDetayDto")]
    public partial class Sigortalibilgileri {
        
        private string adField;
        
        private string ilAdiField;
        
        private float ilKoduField;

        private string ilceAdiField;

        private float ilceKoduField;

        private string soyadField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ad {
            get {
                return this.adField;
            }
            set {
                this.adField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ilAdi {
            get {
                return this.ilAdiField;
            }
            set {
                this.ilAdiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float ilKodu {
            get {
                return this.ilKoduField;
            }
            set {
                this.ilKoduField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ilceAdi {
            get {
                return this.ilceAdiField;
            }
            set {
                this.ilceAdiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float ilceKodu {
            get {
                return this.ilceKoduField;
            }
            set {
                this.ilceKoduField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string soyad {
            get {
                return this.soyadField;
            }
            set {
                this.soyadField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Teminatlistesi", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dto.GetPoliceDetayDto")]
    public partial class Teminatlistesi {
        
        private string sirketTeminatKoduField;
        
        private string sirketTeminatKoduAciklamaField;
        
        private System.DateTime teminatBaslamaTarihiField;
        
        private System.DateTime teminatBitisTarihiField;
        
        private float teminatLimitTlField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sirketTeminatKodu {
            get {
                return this.sirketTeminatKoduField;
            }
            set {
                this.sirketTeminatKoduField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sirketTeminatKoduAciklama {
            get {
                return this.sirketTeminatKoduAciklamaField;
            }
            set {
                this.sirketTeminatKoduAciklamaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime teminatBaslamaTarihi {
            get {
                return this.teminatBaslamaTarihiField;
            }
            set {
                this.teminatBaslamaTarihiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime teminatBitisTarihi {
            get {
                return this.teminatBitisTarihiField;
            }
            set {
                this.teminatBitisTarihiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float teminatLimitTl {
            get {
                return this.teminatLimitTlField;
            }
            set {
                this.teminatLimitTlField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetYWSHastaHekimBirimBilgisiParams", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dto.GetHastaHekimBirimBilgisiDt" +
        "o")]
    public partial class GetYWSHastaHekimBirimBilgisiParams {
        
        private string tcKimlikNoField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string tcKimlikNo {
            get {
                return this.tcKimlikNoField;
            }
            set {
                this.tcKimlikNoField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetYWSHastaHekimBirimBilgisiResult", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dto.GetHastaHekimBirimBilgisiDt" +
        "o")]
    public partial class GetYWSHastaHekimBirimBilgisiResult {
        
        private Lanronix.SivitCare.Api.UssWcf.ServiceReference.birimBilgileri birimBilgileriField;
        
        private System.Nullable<System.DateTime> birimeAtanmaTarihiField;
        
        private int durumField;
        
        private string hastaAdSoyadField;
        
        private string hekimAdSoyadField;
        
        private string hekimTcField;
        
        private string mesajField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Lanronix.SivitCare.Api.UssWcf.ServiceReference.birimBilgileri birimBilgileri {
            get {
                return this.birimBilgileriField;
            }
            set {
                this.birimBilgileriField = value;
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
        public int durum {
            get {
                return this.durumField;
            }
            set {
                this.durumField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string hastaAdSoyad {
            get {
                return this.hastaAdSoyadField;
            }
            set {
                this.hastaAdSoyadField = value;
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
        public string hekimTc {
            get {
                return this.hekimTcField;
            }
            set {
                this.hekimTcField = value;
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
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="birimBilgileri", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dto.GetHastaHekimBirimBilgisiDt" +
        "o")]
    public partial class birimBilgileri {
        
        private string adiField;
        
        private string adresiField;
        
        private string koduField;
        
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
        public string adresi {
            get {
                return this.adresiField;
            }
            set {
                this.adresiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string kodu {
            get {
                return this.koduField;
            }
            set {
                this.koduField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetYWSAsiTakvimBilgisiGetirResult", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dto.GetAsiTakvimBilgisiGetirD" +
        "to")]
    public partial class GetYWSAsiTakvimBilgisiGetirResult {
        
        private System.Nullable<int> durumField;
        
        private string mesajField;
        
        private Lanronix.SivitCare.Api.UssWcf.ServiceReference.Sonuc4 sonucField;
        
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
        public Lanronix.SivitCare.Api.UssWcf.ServiceReference.Sonuc4 sonuc {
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
    [System.Runtime.Serialization.DataContractAttribute(Name="Sonuc", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dto.GetAsiTakvimBilgisiGetirD" +
        "to")]
    public partial class Sonuc4 {
        
        private Lanronix.SivitCare.Api.UssWcf.ServiceReference.Asitakvimi[] asiTakvimiField;
        
        private Lanronix.SivitCare.Api.UssWcf.ServiceReference.Hasta1 hastaField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Lanronix.SivitCare.Api.UssWcf.ServiceReference.Asitakvimi[] asiTakvimi {
            get {
                return this.asiTakvimiField;
            }
            set {
                this.asiTakvimiField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Lanronix.SivitCare.Api.UssWcf.ServiceReference.Hasta1 hasta {
            get {
                return this.hastaField;
            }
            set {
                this.hastaField = value;
            }
        }
    }
}
