namespace Lanronix.SivitCare.Api.UssWcf.ServiceReference
{
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceReference.IUSSWS")]
    public interface IUSSWS
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUSSWS/UssPaketKayit", ReplyAction="http://tempuri.org/IUSSWS/UssPaketKayitResponse")]
        System.Threading.Tasks.Task<Lanronix.SivitCare.Api.UssWcf.ServiceReference.USSPaketKayitCevap> UssPaketKayitAsync(int ReferansId, Lanronix.SivitCare.Api.UssWcf.ServiceReference.USSServiceEPaketTuru Tur, bool yenidogantakibi, int SabitKurumId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUSSWS/UssPaketKayitHekimPuan", ReplyAction="http://tempuri.org/IUSSWS/UssPaketKayitHekimPuanResponse")]
        System.Threading.Tasks.Task<Lanronix.SivitCare.Api.UssWcf.ServiceReference.USSPaketKayitCevap> UssPaketKayitHekimPuanAsync(int DonemId, Lanronix.SivitCare.Api.UssWcf.ServiceReference.USSServiceEPaketTuru Tur, int DoktorKodu, int HizmetKodu, int SabitKurumId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUSSWS/UssYatakSifirla", ReplyAction="http://tempuri.org/IUSSWS/UssYatakSifirlaResponse")]
        System.Threading.Tasks.Task<Lanronix.SivitCare.Api.UssWcf.ServiceReference.USSPaketKayitCevap> UssYatakSifirlaAsync(int SabitKurumId, string Sql);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUSSWS/UssYatakKayit", ReplyAction="http://tempuri.org/IUSSWS/UssYatakKayitResponse")]
        System.Threading.Tasks.Task<Lanronix.SivitCare.Api.UssWcf.ServiceReference.USSPaketKayitCevap> UssYatakKayitAsync(int SabitKurumId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUSSWS/GetServiceVersion", ReplyAction="http://tempuri.org/IUSSWS/GetServiceVersionResponse")]
        System.Threading.Tasks.Task<string> GetServiceVersionAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUSSWS/GunlukVeriSorgula", ReplyAction="http://tempuri.org/IUSSWS/GunlukVeriSorgulaResponse")]
        System.Threading.Tasks.Task<Lanronix.SivitCare.Api.UssWcf.ServiceReference.GunlukVeriSorgulamaCevap> GunlukVeriSorgulaAsync(System.DateTime Tarih, int SabitKurumId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUSSWS/UssVeriSetiSil", ReplyAction="http://tempuri.org/IUSSWS/UssVeriSetiSilResponse")]
        System.Threading.Tasks.Task<string> UssVeriSetiSilAsync(int OnkayitId, Lanronix.SivitCare.Api.UssWcf.ServiceReference.USSServiceEPaketTuru Tur, bool TarihKontrolEt, int aDoktorNo, int SabitKurumId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUSSWS/UssYuklenenIdHizmetKayitSil", ReplyAction="http://tempuri.org/IUSSWS/UssYuklenenIdHizmetKayitSilResponse")]
        System.Threading.Tasks.Task<Lanronix.SivitCare.Api.UssWcf.ServiceReference.USSPaketKayitCevap> UssYuklenenIdHizmetKayitSilAsync(int YuklenenId, int SabitKurumId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUSSWS/Faturadan102SilGonder", ReplyAction="http://tempuri.org/IUSSWS/Faturadan102SilGonderResponse")]
        System.Threading.Tasks.Task<Lanronix.SivitCare.Api.UssWcf.ServiceReference.USSPaketKayitCevap> Faturadan102SilGonderAsync(int OnkayitId, int SabitKurumId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUSSWS/Faturadan102SilGonderListeli", ReplyAction="http://tempuri.org/IUSSWS/Faturadan102SilGonderListeliResponse")]
        System.Threading.Tasks.Task<Lanronix.SivitCare.Api.UssWcf.ServiceReference.USSPaketKayitCevap> Faturadan102SilGonderListeliAsync(int OnkayitId, decimal[] aYuklenenSiraNo, int SabitKurumId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUSSWS/UssYuklenenIdHizmetKayitSilListeli", ReplyAction="http://tempuri.org/IUSSWS/UssYuklenenIdHizmetKayitSilListeliResponse")]
        System.Threading.Tasks.Task<Lanronix.SivitCare.Api.UssWcf.ServiceReference.USSPaketKayitCevap> UssYuklenenIdHizmetKayitSilListeliAsync(int OnkayitId, decimal[] Yuklenenlist, int SabitKurumId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUSSWS/IzlemSil", ReplyAction="http://tempuri.org/IUSSWS/IzlemSilResponse")]
        System.Threading.Tasks.Task<Lanronix.SivitCare.Api.UssWcf.ServiceReference.USSPaketKayitCevap> IzlemSilAsync(int IzlemId, int SabitKurumId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUSSWS/HastaNakilIptal", ReplyAction="http://tempuri.org/IUSSWS/HastaNakilIptalResponse")]
        System.Threading.Tasks.Task<string> HastaNakilIptalAsync(int NakilId, int NakilIptalNeden, int SabitKurumId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUSSWS/UssTakipNoSorgula", ReplyAction="http://tempuri.org/IUSSWS/UssTakipNoSorgulaResponse")]
        System.Threading.Tasks.Task<string> UssTakipNoSorgulaAsync(string SYSTakipNo, int SabitKurumId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUSSWS/EvdeSaglikHizmetEmriSorgula", ReplyAction="http://tempuri.org/IUSSWS/EvdeSaglikHizmetEmriSorgulaResponse")]
        System.Threading.Tasks.Task<string> EvdeSaglikHizmetEmriSorgulaAsync(System.DateTime Tarih);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUSSWS/GebelikSonucuVarmi", ReplyAction="http://tempuri.org/IUSSWS/GebelikSonucuVarmiResponse")]
        System.Threading.Tasks.Task<string> GebelikSonucuVarmiAsync(string TCKimlikNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUSSWS/GetYWSHastaneIstemListele", ReplyAction="http://tempuri.org/IUSSWS/GetYWSHastaneIstemListeleResponse")]
        System.Threading.Tasks.Task<Lanronix.SivitCare.Api.UssWcf.ServiceReference.GetHastaneIstemListeleResult> GetYWSHastaneIstemListeleAsync(string TCKimlikNo, string IstemNo, bool aTestMi);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUSSWS/GetKisiyeAitAsiListesi", ReplyAction="http://tempuri.org/IUSSWS/GetKisiyeAitAsiListesiResponse")]
        System.Threading.Tasks.Task<Lanronix.SivitCare.Api.UssWcf.ServiceReference.GetKisiyeAitAsiListesiResult> GetKisiyeAitAsiListesiAsync(string TCKimlikNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUSSWS/GebeIzlemiVarmi", ReplyAction="http://tempuri.org/IUSSWS/GebeIzlemiVarmiResponse")]
        System.Threading.Tasks.Task<string> GebeIzlemiVarmiAsync(string TCKimlikNo, int KacinciIzlem);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUSSWS/UssOnkayitHizmetKayit", ReplyAction="http://tempuri.org/IUSSWS/UssOnkayitHizmetKayitResponse")]
        System.Threading.Tasks.Task<Lanronix.SivitCare.Api.UssWcf.ServiceReference.USSPaketKayitCevap> UssOnkayitHizmetKayitAsync(int OnkayitId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUSSWS/UssOnkayitSil", ReplyAction="http://tempuri.org/IUSSWS/UssOnkayitSilResponse")]
        System.Threading.Tasks.Task<Lanronix.SivitCare.Api.UssWcf.ServiceReference.USSPaketKayitCevap> UssOnkayitSilAsync(int OnkayitId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUSSWS/UssYuklenenIdHizmetKayit", ReplyAction="http://tempuri.org/IUSSWS/UssYuklenenIdHizmetKayitResponse")]
        System.Threading.Tasks.Task<Lanronix.SivitCare.Api.UssWcf.ServiceReference.USSPaketKayitCevap> UssYuklenenIdHizmetKayitAsync(int YuklenenId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUSSWS/GetSGKHizmetSorgulama", ReplyAction="http://tempuri.org/IUSSWS/GetSGKHizmetSorgulamaResponse")]
        System.Threading.Tasks.Task<Lanronix.SivitCare.Api.UssWcf.ServiceReference.GetYWSSGKHizmetSorgulamaResult> GetSGKHizmetSorgulamaAsync(string SysTakipNo, string IslemReferansNumarasi);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUSSWS/GetYWSHastayaAitHekimMesajListesi", ReplyAction="http://tempuri.org/IUSSWS/GetYWSHastayaAitHekimMesajListesiResponse")]
        System.Threading.Tasks.Task<Lanronix.SivitCare.Api.UssWcf.ServiceReference.GetHastayaAitHekimMesajListesiResult> GetYWSHastayaAitHekimMesajListesiAsync(string aTCKimlikNo, System.Nullable<decimal> aBirimId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUSSWS/GetSGKHizmetSorgulamaBySGKTakipNo", ReplyAction="http://tempuri.org/IUSSWS/GetSGKHizmetSorgulamaBySGKTakipNoResponse")]
        System.Threading.Tasks.Task<Lanronix.SivitCare.Api.UssWcf.ServiceReference.GetYWSSGKHizmetSorgulamaBySGKTakipNoResult> GetSGKHizmetSorgulamaBySGKTakipNoAsync(string SGKTakipNo, string SGKHizmetReferansNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUSSWS/GetYWSKisiyeAitGebelikBildirimListesi", ReplyAction="http://tempuri.org/IUSSWS/GetYWSKisiyeAitGebelikBildirimListesiResponse")]
        System.Threading.Tasks.Task<Lanronix.SivitCare.Api.UssWcf.ServiceReference.GetKisiyeAitGebelikBildirimListesiResult> GetYWSKisiyeAitGebelikBildirimListesiAsync(string aTCKimlikNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUSSWS/GetYWSKisiyeAitGebelikSonucListesi", ReplyAction="http://tempuri.org/IUSSWS/GetYWSKisiyeAitGebelikSonucListesiResponse")]
        System.Threading.Tasks.Task<Lanronix.SivitCare.Api.UssWcf.ServiceReference.GetKisiyeAitGebelikBildirimSonucListesiResult> GetYWSKisiyeAitGebelikSonucListesiAsync(string aTCKimlikNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUSSWS/UssOnkayitSgkIslemBildir", ReplyAction="http://tempuri.org/IUSSWS/UssOnkayitSgkIslemBildirResponse")]
        System.Threading.Tasks.Task<Lanronix.SivitCare.Api.UssWcf.ServiceReference.USSPaketKayitCevap> UssOnkayitSgkIslemBildirAsync(int OnkayitId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUSSWS/UssOnkayitSgkIslemBildirSGKAnlik", ReplyAction="http://tempuri.org/IUSSWS/UssOnkayitSgkIslemBildirSGKAnlikResponse")]
        System.Threading.Tasks.Task<Lanronix.SivitCare.Api.UssWcf.ServiceReference.USSPaketKayitCevap> UssOnkayitSgkIslemBildirSGKAnlikAsync(int OnkayitId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUSSWS/UssYuklenenIdSgkIslemBildir", ReplyAction="http://tempuri.org/IUSSWS/UssYuklenenIdSgkIslemBildirResponse")]
        System.Threading.Tasks.Task<Lanronix.SivitCare.Api.UssWcf.ServiceReference.USSPaketKayitCevap> UssYuklenenIdSgkIslemBildirAsync(int YuklenenId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUSSWS/UssYuklenenIdSgkIslemBildirSGKAnlik", ReplyAction="http://tempuri.org/IUSSWS/UssYuklenenIdSgkIslemBildirSGKAnlikResponse")]
        System.Threading.Tasks.Task<Lanronix.SivitCare.Api.UssWcf.ServiceReference.USSPaketKayitCevap> UssYuklenenIdSgkIslemBildirSGKAnlikAsync(int YuklenenId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUSSWS/GetYWSReceteBilgisiByTckimlikNoReceteNo", ReplyAction="http://tempuri.org/IUSSWS/GetYWSReceteBilgisiByTckimlikNoReceteNoResponse")]
        System.Threading.Tasks.Task<Lanronix.SivitCare.Api.UssWcf.ServiceReference.GetReceteBilgisiByTckimlikNoReceteNoResult> GetYWSReceteBilgisiByTckimlikNoReceteNoAsync(string TCKimlikNo, string ReceteNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUSSWS/GetYWSAdSoyadGizlilikDurumu", ReplyAction="http://tempuri.org/IUSSWS/GetYWSAdSoyadGizlilikDurumuResponse")]
        System.Threading.Tasks.Task<Lanronix.SivitCare.Api.UssWcf.ServiceReference.GetYWSAdSoyadGizlilikDurumuResult> GetYWSAdSoyadGizlilikDurumuAsync(string aHastaTc, string aSystakipNo, string aHastaReferansNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUSSWS/GetYWSHtsHastaBilgi", ReplyAction="http://tempuri.org/IUSSWS/GetYWSHtsHastaBilgiResponse")]
        System.Threading.Tasks.Task<Lanronix.SivitCare.Api.UssWcf.ServiceReference.GetHtsHastaBilgiResult> GetYWSHtsHastaBilgiAsync(string aHtsKodu);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUSSWS/PostYWSHtsHizmetKoduKontrol", ReplyAction="http://tempuri.org/IUSSWS/PostYWSHtsHizmetKoduKontrolResponse")]
        System.Threading.Tasks.Task<Lanronix.SivitCare.Api.UssWcf.ServiceReference.HtsHizmetKoduKontrolResult> PostYWSHtsHizmetKoduKontrolAsync(Lanronix.SivitCare.Api.UssWcf.ServiceReference.HtsHizmetKoduKontrolParams aParams);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUSSWS/GetIslemBanaAitDegilListele", ReplyAction="http://tempuri.org/IUSSWS/GetIslemBanaAitDegilListeleResponse")]
        System.Threading.Tasks.Task<Lanronix.SivitCare.Api.UssWcf.ServiceReference.GetIslemBanaAitDegilListeleResult> GetIslemBanaAitDegilListeleAsync(string aBaslangicTarihi, string aBitisTarihi);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUSSWS/YWSTetkikMukerrerSorgulama", ReplyAction="http://tempuri.org/IUSSWS/YWSTetkikMukerrerSorgulamaResponse")]
        System.Threading.Tasks.Task<Lanronix.SivitCare.Api.UssWcf.ServiceReference.YWSTetkikMukerrerSorgulamaResult> YWSTetkikMukerrerSorgulamaAsync(Lanronix.SivitCare.Api.UssWcf.ServiceReference.YWSTetkikMukerrerSorgulamaParams aParams);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUSSWS/YWSHbysHastaBilgisiSorgulama", ReplyAction="http://tempuri.org/IUSSWS/YWSHbysHastaBilgisiSorgulamaResponse")]
        System.Threading.Tasks.Task<Lanronix.SivitCare.Api.UssWcf.ServiceReference.YWSHbysHastaBilgisiSorgulamaResult> YWSHbysHastaBilgisiSorgulamaAsync(Lanronix.SivitCare.Api.UssWcf.ServiceReference.YWSHbysHastaBilgisiSorgulamaParams aParams);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUSSWS/YWSHbysDoktorOnayVerme", ReplyAction="http://tempuri.org/IUSSWS/YWSHbysDoktorOnayVermeResponse")]
        System.Threading.Tasks.Task<Lanronix.SivitCare.Api.UssWcf.ServiceReference.YWSHbysDoktorOnayVermeResult> YWSHbysDoktorOnayVermeAsync(Lanronix.SivitCare.Api.UssWcf.ServiceReference.YWSHbysHastaBilgisiSorgulamaParams aParams);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUSSWS/GetYWSHastaTemasDurumu", ReplyAction="http://tempuri.org/IUSSWS/GetYWSHastaTemasDurumuResponse")]
        System.Threading.Tasks.Task<Lanronix.SivitCare.Api.UssWcf.ServiceReference.GetYWSHastaTemasDurumuResult> GetYWSHastaTemasDurumuAsync(Lanronix.SivitCare.Api.UssWcf.ServiceReference.GetYWSHastaTemasDurumuParams aParams);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUSSWS/GetYWSAsiTakvimBilgisiGetir", ReplyAction="http://tempuri.org/IUSSWS/GetYWSAsiTakvimBilgisiGetirResponse")]
        System.Threading.Tasks.Task<Lanronix.SivitCare.Api.UssWcf.ServiceReference.GetYWSAsiTakvimBilgisiGetirResult> GetYWSAsiTakvimBilgisiGetirAsync(string aParams);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUSSWS/GetYWSHastaHekimBirimBilgisi", ReplyAction="http://tempuri.org/IUSSWS/GetYWSHastaHekimBirimBilgisiResponse")]
        System.Threading.Tasks.Task<Lanronix.SivitCare.Api.UssWcf.ServiceReference.GetYWSHastaHekimBirimBilgisiResult> GetYWSHastaHekimBirimBilgisiAsync(Lanronix.SivitCare.Api.UssWcf.ServiceReference.GetYWSHastaHekimBirimBilgisiParams aParams);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUSSWS/GetYWSPoliceDetay", ReplyAction="http://tempuri.org/IUSSWS/GetYWSPoliceDetayResponse")]
        System.Threading.Tasks.Task<Lanronix.SivitCare.Api.UssWcf.ServiceReference.GetYWSPoliceDetayResult> GetYWSPoliceDetayAsync(string kimlikNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUSSWS/UssYatanHastaEpikrizKayit", ReplyAction="http://tempuri.org/IUSSWS/UssYatanHastaEpikrizKayitResponse")]
        System.Threading.Tasks.Task<Lanronix.SivitCare.Api.UssWcf.ServiceReference.USSPaketKayitCevap> UssYatanHastaEpikrizKayitAsync(int aOnkayitId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUSSWS/DrHakedisModuldenMauelkontrol", ReplyAction="http://tempuri.org/IUSSWS/DrHakedisModuldenMauelkontrolResponse")]
        System.Threading.Tasks.Task<Lanronix.SivitCare.Api.UssWcf.ServiceReference.USSPaketKayitCevap> DrHakedisModuldenMauelkontrolAsync(
            int aDrId, bool aTarihKontrol, System.Nullable<decimal> SabitKurumId, 
            bool aModuldenManuelKontrol, 
            System.Nullable<System.DateTime> StartDate, System.Nullable<System.DateTime> EndDate);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUSSWS/AnjiyografiRaporKayit", ReplyAction="http://tempuri.org/IUSSWS/AnjiyografiRaporKayitResponse")]
        System.Threading.Tasks.Task<Lanronix.SivitCare.Api.UssWcf.ServiceReference.USSPaketKayitCevap> AnjiyografiRaporKayitAsync(decimal aYuklenenId);
    }   
}
