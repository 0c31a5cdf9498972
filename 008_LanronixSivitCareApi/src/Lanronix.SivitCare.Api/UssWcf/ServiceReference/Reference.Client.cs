namespace Lanronix.SivitCare.Api.UssWcf.ServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="gebelikSonucuERaporDto", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dto")]
    public partial class gebelikSonucuERaporDto {
        private string eRaporReferansNumarasiField;

        private string gebelikBildirimSYSTakipNoField;

        private System.Nullable<System.DateTime> gebeliksonlanmatarihiField;

        private System.Nullable<decimal> gebeliksonucuField;

        private string gebeliksonucuadField;

        private string hekimAdSoyadField;

        private string kurumAdiField;

        private System.Nullable<System.DateTime> sonadettarihiField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string eRaporReferansNumarasi {
            get {
                return this.eRaporReferansNumarasiField;
            }
            set {
                this.eRaporReferansNumarasiField = value;
            }
        }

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
        public System.Nullable<System.DateTime> sonadettarihi {
            get {
                return this.sonadettarihiField;
            }
            set {
                this.sonadettarihiField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="HastaBilgiKisiyeAitDto", Namespace="http://schemas.datacontract.org/2004/07/USSSvc.Class.Dto")]
    public partial class HastaBilgiKisiyeAitDto {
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

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    public partial class USSWSClient : System.ServiceModel.ClientBase<IUSSWS>, IUSSWS {
        /// <summary>
        /// Implement this partial method to configure the service endpoint.
        /// </summary>
        /// <param name="serviceEndpoint">The endpoint to configure</param>
        /// <param name="clientCredentials">The client credentials</param>
        static partial void ConfigureEndpoint(System.ServiceModel.Description.ServiceEndpoint serviceEndpoint, System.ServiceModel.Description.ClientCredentials clientCredentials);

        public USSWSClient() : 
                base(USSWSClient.GetDefaultBinding(), USSWSClient.GetDefaultEndpointAddress()) {
            this.Endpoint.Name = EndpointConfiguration.BasicHttpBinding_IUSSWS.ToString();
            ConfigureEndpoint(this.Endpoint, this.ClientCredentials);
        }

        public USSWSClient(EndpointConfiguration endpointConfiguration) : 
                base(USSWSClient.GetBindingForEndpoint(endpointConfiguration), USSWSClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
            ConfigureEndpoint(this.Endpoint, this.ClientCredentials);
        }

        public USSWSClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(USSWSClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
            ConfigureEndpoint(this.Endpoint, this.ClientCredentials);
        }

        public USSWSClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(USSWSClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
            ConfigureEndpoint(this.Endpoint, this.ClientCredentials);
        }

        public USSWSClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        public System.Threading.Tasks.Task<USSPaketKayitCevap> UssPaketKayitAsync(int ReferansId, USSServiceEPaketTuru Tur, bool yenidogantakibi, int SabitKurumId) {
            return base.Channel.UssPaketKayitAsync(ReferansId, Tur, yenidogantakibi, SabitKurumId);
        }

        public System.Threading.Tasks.Task<USSPaketKayitCevap> UssPaketKayitHekimPuanAsync(int DonemId, USSServiceEPaketTuru Tur, int DoktorKodu, int HizmetKodu, int SabitKurumId) {
            return base.Channel.UssPaketKayitHekimPuanAsync(DonemId, Tur, DoktorKodu, HizmetKodu, SabitKurumId);
        }

        public System.Threading.Tasks.Task<USSPaketKayitCevap> UssYatakSifirlaAsync(int SabitKurumId, string Sql) {
            return base.Channel.UssYatakSifirlaAsync(SabitKurumId, Sql);
        }

        public System.Threading.Tasks.Task<USSPaketKayitCevap> UssYatakKayitAsync(int SabitKurumId) {
            return base.Channel.UssYatakKayitAsync(SabitKurumId);
        }

        public System.Threading.Tasks.Task<string> GetServiceVersionAsync() {
            return base.Channel.GetServiceVersionAsync();
        }

        public System.Threading.Tasks.Task<GunlukVeriSorgulamaCevap> GunlukVeriSorgulaAsync(System.DateTime Tarih, int SabitKurumId) {
            return base.Channel.GunlukVeriSorgulaAsync(Tarih, SabitKurumId);
        }

        public System.Threading.Tasks.Task<string> UssVeriSetiSilAsync(int OnkayitId, USSServiceEPaketTuru Tur, bool TarihKontrolEt, int aDoktorNo, int SabitKurumId) {
            return base.Channel.UssVeriSetiSilAsync(OnkayitId, Tur, TarihKontrolEt, aDoktorNo, SabitKurumId);
        }

        public System.Threading.Tasks.Task<USSPaketKayitCevap> UssYuklenenIdHizmetKayitSilAsync(int YuklenenId, int SabitKurumId) {
            return base.Channel.UssYuklenenIdHizmetKayitSilAsync(YuklenenId, SabitKurumId);
        }

        public System.Threading.Tasks.Task<USSPaketKayitCevap> Faturadan102SilGonderAsync(int OnkayitId, int SabitKurumId) {
            return base.Channel.Faturadan102SilGonderAsync(OnkayitId, SabitKurumId);
        }

        public System.Threading.Tasks.Task<USSPaketKayitCevap> Faturadan102SilGonderListeliAsync(int OnkayitId, decimal[] aYuklenenSiraNo, int SabitKurumId) {
            return base.Channel.Faturadan102SilGonderListeliAsync(OnkayitId, aYuklenenSiraNo, SabitKurumId);
        }

        public System.Threading.Tasks.Task<USSPaketKayitCevap> UssYuklenenIdHizmetKayitSilListeliAsync(int OnkayitId, decimal[] Yuklenenlist, int SabitKurumId) {
            return base.Channel.UssYuklenenIdHizmetKayitSilListeliAsync(OnkayitId, Yuklenenlist, SabitKurumId);
        }

        public System.Threading.Tasks.Task<USSPaketKayitCevap> IzlemSilAsync(int IzlemId, int SabitKurumId) {
            return base.Channel.IzlemSilAsync(IzlemId, SabitKurumId);
        }

        public System.Threading.Tasks.Task<string> HastaNakilIptalAsync(int NakilId, int NakilIptalNeden, int SabitKurumId) {
            return base.Channel.HastaNakilIptalAsync(NakilId, NakilIptalNeden, SabitKurumId);
        }

        public System.Threading.Tasks.Task<string> UssTakipNoSorgulaAsync(string SYSTakipNo, int SabitKurumId) {
            return base.Channel.UssTakipNoSorgulaAsync(SYSTakipNo, SabitKurumId);
        }

        public System.Threading.Tasks.Task<string> EvdeSaglikHizmetEmriSorgulaAsync(System.DateTime Tarih) {
            return base.Channel.EvdeSaglikHizmetEmriSorgulaAsync(Tarih);
        }

        public System.Threading.Tasks.Task<string> GebelikSonucuVarmiAsync(string TCKimlikNo) {
            return base.Channel.GebelikSonucuVarmiAsync(TCKimlikNo);
        }

        public System.Threading.Tasks.Task<GetHastaneIstemListeleResult> GetYWSHastaneIstemListeleAsync(string TCKimlikNo, string IstemNo, bool aTestMi) {
            return base.Channel.GetYWSHastaneIstemListeleAsync(TCKimlikNo, IstemNo, aTestMi);
        }

        public System.Threading.Tasks.Task<GetKisiyeAitAsiListesiResult> GetKisiyeAitAsiListesiAsync(string TCKimlikNo) {
            return base.Channel.GetKisiyeAitAsiListesiAsync(TCKimlikNo);
        }

        public System.Threading.Tasks.Task<string> GebeIzlemiVarmiAsync(string TCKimlikNo, int KacinciIzlem) {
            return base.Channel.GebeIzlemiVarmiAsync(TCKimlikNo, KacinciIzlem);
        }

        public System.Threading.Tasks.Task<USSPaketKayitCevap> UssOnkayitHizmetKayitAsync(int OnkayitId) {
            return base.Channel.UssOnkayitHizmetKayitAsync(OnkayitId);
        }

        public System.Threading.Tasks.Task<USSPaketKayitCevap> UssOnkayitSilAsync(int OnkayitId) {
            return base.Channel.UssOnkayitSilAsync(OnkayitId);
        }

        public System.Threading.Tasks.Task<USSPaketKayitCevap> UssYuklenenIdHizmetKayitAsync(int YuklenenId) {
            return base.Channel.UssYuklenenIdHizmetKayitAsync(YuklenenId);
        }

        public System.Threading.Tasks.Task<GetYWSSGKHizmetSorgulamaResult> GetSGKHizmetSorgulamaAsync(string SysTakipNo, string IslemReferansNumarasi) {
            return base.Channel.GetSGKHizmetSorgulamaAsync(SysTakipNo, IslemReferansNumarasi);
        }

        public System.Threading.Tasks.Task<GetHastayaAitHekimMesajListesiResult> GetYWSHastayaAitHekimMesajListesiAsync(string aTCKimlikNo, System.Nullable<decimal> aBirimId) {
            return base.Channel.GetYWSHastayaAitHekimMesajListesiAsync(aTCKimlikNo, aBirimId);
        }

        public System.Threading.Tasks.Task<GetYWSSGKHizmetSorgulamaBySGKTakipNoResult> GetSGKHizmetSorgulamaBySGKTakipNoAsync(string SGKTakipNo, string SGKHizmetReferansNo) {
            return base.Channel.GetSGKHizmetSorgulamaBySGKTakipNoAsync(SGKTakipNo, SGKHizmetReferansNo);
        }

        public System.Threading.Tasks.Task<GetKisiyeAitGebelikBildirimListesiResult> GetYWSKisiyeAitGebelikBildirimListesiAsync(string aTCKimlikNo) {
            return base.Channel.GetYWSKisiyeAitGebelikBildirimListesiAsync(aTCKimlikNo);
        }

        public System.Threading.Tasks.Task<GetKisiyeAitGebelikBildirimSonucListesiResult> GetYWSKisiyeAitGebelikSonucListesiAsync(string aTCKimlikNo) {
            return base.Channel.GetYWSKisiyeAitGebelikSonucListesiAsync(aTCKimlikNo);
        }

        public System.Threading.Tasks.Task<USSPaketKayitCevap> UssOnkayitSgkIslemBildirAsync(int OnkayitId) {
            return base.Channel.UssOnkayitSgkIslemBildirAsync(OnkayitId);
        }

        public System.Threading.Tasks.Task<USSPaketKayitCevap> UssOnkayitSgkIslemBildirSGKAnlikAsync(int OnkayitId) {
            return base.Channel.UssOnkayitSgkIslemBildirSGKAnlikAsync(OnkayitId);
        }

        public System.Threading.Tasks.Task<USSPaketKayitCevap> UssYuklenenIdSgkIslemBildirAsync(int YuklenenId) {
            return base.Channel.UssYuklenenIdSgkIslemBildirAsync(YuklenenId);
        }

        public System.Threading.Tasks.Task<USSPaketKayitCevap> UssYuklenenIdSgkIslemBildirSGKAnlikAsync(int YuklenenId) {
            return base.Channel.UssYuklenenIdSgkIslemBildirSGKAnlikAsync(YuklenenId);
        }

        public System.Threading.Tasks.Task<GetReceteBilgisiByTckimlikNoReceteNoResult> GetYWSReceteBilgisiByTckimlikNoReceteNoAsync(string TCKimlikNo, string ReceteNo) {
            return base.Channel.GetYWSReceteBilgisiByTckimlikNoReceteNoAsync(TCKimlikNo, ReceteNo);
        }

        public System.Threading.Tasks.Task<GetYWSAdSoyadGizlilikDurumuResult> GetYWSAdSoyadGizlilikDurumuAsync(string aHastaTc, string aSystakipNo, string aHastaReferansNo) {
            return base.Channel.GetYWSAdSoyadGizlilikDurumuAsync(aHastaTc, aSystakipNo, aHastaReferansNo);
        }

        public System.Threading.Tasks.Task<GetHtsHastaBilgiResult> GetYWSHtsHastaBilgiAsync(string aHtsKodu) {
            return base.Channel.GetYWSHtsHastaBilgiAsync(aHtsKodu);
        }

        public System.Threading.Tasks.Task<HtsHizmetKoduKontrolResult> PostYWSHtsHizmetKoduKontrolAsync(HtsHizmetKoduKontrolParams aParams) {
            return base.Channel.PostYWSHtsHizmetKoduKontrolAsync(aParams);
        }

        public System.Threading.Tasks.Task<GetIslemBanaAitDegilListeleResult> GetIslemBanaAitDegilListeleAsync(string aBaslangicTarihi, string aBitisTarihi) {
            return base.Channel.GetIslemBanaAitDegilListeleAsync(aBaslangicTarihi, aBitisTarihi);
        }

        public System.Threading.Tasks.Task<YWSTetkikMukerrerSorgulamaResult> YWSTetkikMukerrerSorgulamaAsync(YWSTetkikMukerrerSorgulamaParams aParams) {
            return base.Channel.YWSTetkikMukerrerSorgulamaAsync(aParams);
        }

        public System.Threading.Tasks.Task<YWSHbysHastaBilgisiSorgulamaResult> YWSHbysHastaBilgisiSorgulamaAsync(YWSHbysHastaBilgisiSorgulamaParams aParams) {
            return base.Channel.YWSHbysHastaBilgisiSorgulamaAsync(aParams);
        }

        public System.Threading.Tasks.Task<YWSHbysDoktorOnayVermeResult> YWSHbysDoktorOnayVermeAsync(YWSHbysHastaBilgisiSorgulamaParams aParams) {
            return base.Channel.YWSHbysDoktorOnayVermeAsync(aParams);
        }

        public System.Threading.Tasks.Task<GetYWSHastaTemasDurumuResult> GetYWSHastaTemasDurumuAsync(GetYWSHastaTemasDurumuParams aParams) {
            return base.Channel.GetYWSHastaTemasDurumuAsync(aParams);
        }

        public System.Threading.Tasks.Task<GetYWSAsiTakvimBilgisiGetirResult> GetYWSAsiTakvimBilgisiGetirAsync(string aParams) {
            return base.Channel.GetYWSAsiTakvimBilgisiGetirAsync(aParams);
        }

        public System.Threading.Tasks.Task<GetYWSHastaHekimBirimBilgisiResult> GetYWSHastaHekimBirimBilgisiAsync(GetYWSHastaHekimBirimBilgisiParams aParams) {
            return base.Channel.GetYWSHastaHekimBirimBilgisiAsync(aParams);
        }

        public System.Threading.Tasks.Task<GetYWSPoliceDetayResult> GetYWSPoliceDetayAsync(string kimlikNo) {
            return base.Channel.GetYWSPoliceDetayAsync(kimlikNo);
        }

        public System.Threading.Tasks.Task<USSPaketKayitCevap> UssYatanHastaEpikrizKayitAsync(int aOnkayitId) {
            return base.Channel.UssYatanHastaEpikrizKayitAsync(aOnkayitId);
        }

        public System.Threading.Tasks.Task<USSPaketKayitCevap> DrHakedisModuldenMauelkontrolAsync(int aDrId, bool aTarihKontrol, System.Nullable<decimal> SabitKurumId, bool aModuldenManuelKontrol, System.Nullable<System.DateTime> StartDate, System.Nullable<System.DateTime> EndDate) {
            return base.Channel.DrHakedisModuldenMauelkontrolAsync(aDrId, aTarihKontrol, SabitKurumId, aModuldenManuelKontrol, StartDate, EndDate);
        }

        public System.Threading.Tasks.Task<USSPaketKayitCevap> AnjiyografiRaporKayitAsync(decimal aYuklenenId) {
            return base.Channel.AnjiyografiRaporKayitAsync(aYuklenenId);
        }

        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }

        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_IUSSWS)) {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = 2147483647;
                result.AllowCookies = true;
                return result;
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }

        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_IUSSWS)) {
                return new System.ServiceModel.EndpointAddress("http://localhost:3004/USSWS.svc");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }

        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return USSWSClient.GetBindingForEndpoint(EndpointConfiguration.BasicHttpBinding_IUSSWS);
        }

        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return USSWSClient.GetEndpointAddress(EndpointConfiguration.BasicHttpBinding_IUSSWS);
        }

        public enum EndpointConfiguration {
            
            BasicHttpBinding_IUSSWS,
        }
    }
}
