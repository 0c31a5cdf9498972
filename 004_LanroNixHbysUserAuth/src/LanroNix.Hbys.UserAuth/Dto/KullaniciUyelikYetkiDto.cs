using LanroNix.Model.Dto.Abstractions;

namespace LanroNix.Hbys.UserAuth.Dto
{
    /// <summary>
    /// Kullanıcı üyelik ve yetkileriyle ilgili bilgileri içeren DTO sınıfı.
    /// </summary>
    public class KullaniciUyelikYetkiDto : RaldezaDto
    {
        /// <summary>
        /// Yönetim modülüne erişim durumu
        /// </summary>
        public string YonetimModulu { get; set; }

        /// <summary>
        /// Stok modülüne erişim durumu
        /// </summary>
        public string StokDepono { get; set; }

        /// <summary>
        /// Held as free text like the other string permission fields; this class enforces no format
        /// or allowed values.
        /// </summary>
        public string TopEkle { get; set; }

        /// <summary>
        /// Stoktan ilaç işleme yetkisi
        /// </summary>
        public string StoktanIlacIsleme { get; set; }

        /// <summary>
        /// Hastanın fotoğrafını değiştirme yetkisi
        /// </summary>
        public string Hastafotodegistirebilsin { get; set; }

        /// <summary>
        /// Kullanıcının kısıtlı olup olmadığını belirten nitelik
        /// </summary>
        public string KisitliKullanici { get; set; }

        /// <summary>
        /// Lab sonuçlarını görebilme yetkisi
        /// </summary>       
        public int? Labrontsonucugorme { get; set; }

        /// <summary>
        /// Yeni dosya kaydı açıp ilerletme yetkisi.
        /// </summary>        
        public int? Yenidosyakaydiacmaturyetki { get; set; }

        /// <summary>
        /// Dosyada hizmet incelemesi yapabilme yetkisi.
        /// </summary>        
        public int? Dosyahizmetincelemeyetki { get; set; }

        /// <summary>
        /// Yeni dosya kaydı açma yetkisi.
        /// </summary>
        public int? Yenidosyakaydiacmayetki { get; set; }

        /// <summary>
        /// Stok işlemleri yapabilme yetkisi.
        /// </summary>       
        public int? Stokislemleriyetki { get; set; }

        /// <summary>
        /// Lab yetki seviyelerini tutan alan
        /// </summary>        
        public decimal? LabYetkiler { get; set; }

        /// <summary>
        /// Çalışma Saati Kontrolu Yetkisi
        /// </summary>    
        public int? CalismaSaatiKontrol { get; set; }

        /// <summary>
        /// Polser Uçbirimlerinin izin yetkilerini belirten nitelik
        /// </summary>    
        public int? PolserAyarYetki { get; set; }

        /// <summary>
        /// Yatış açma yetkisi.
        /// </summary>        
        public string YatisAcma { get; set; }

        /// <summary>
        /// Mesai türü değiştirebilme yetkisi.
        /// </summary>        
        public string MesaiTuruDegistirebilir { get; set; }

        /// <summary>
        /// Gizli hastaları görebilme yetkisi.
        /// </summary>       
        public string GizliHastalariGorebilir { get; set; }

        /// <summary>
        /// Gizli dosyaları görebilme yetkisi.
        /// </summary>       
        public string GizliDosyaGorebilir { get; set; }

        /// <summary>
        /// Taburcu iptal yapamaz.
        /// </summary>
        public string TaburcuIptalYapamaz { get; set; }

        /// <summary>
        /// Kullanıcı kimliğini belirten alan
        /// </summary>       
        public int? Id { get; set; }

        /// <summary>
        /// Tedavi sürdür, bitir yapabilme yetkisi.
        /// </summary>       
        public string TedaviSurdurBitir { get; set; }

        /// <summary>
        /// Hizmet doktoru değiştir yetkisi
        /// </summary>      
        public string HizmetDoktorDegistir { get; set; }

        /// <summary>
        /// Polis dosyası açma yetkisi.
        /// </summary>        
        public string PolDosyasiAcma { get; set; }

        /// <summary>
        /// Engelleme notunu kaldırabilen yetkisi
        /// </summary>
        public string EngellemeNotuKaldirabilir { get; set; }

        /// <summary>
        /// Held as free text like the other string permission fields; this class enforces no format
        /// or allowed values.
        /// </summary>
        public string PolserDspuanGor { get; set; }

        /// <summary>
        /// Dosya içeriğini görebilme yetkisi.
        /// </summary>       
        public string DosyaicerigiGorebilsin { get; set; }

        /// <summary>
        /// Dosya kurumu değiştirme yetkisi.
        /// </summary>       
        public string DosyaKurumDegistirme { get; set; }

        /// <summary>
        /// dosyaya açılan eczane istemi engelleme yetkisi. (açık ise yapamaz)
        /// </summary>       
        public string EczanedenIstemYapma { get; set; }

        /// <summary>
        /// Modül acabilme adedi yetki
        /// </summary>
        public int? ModulAcabilmeAdedi { get; set; }

        /// <summary>
        /// Pfiyat değiştirme yetkisi
        /// </summary> 
        public string PFiyatDegistirme { get; set; }

        /// <summary>
        /// Doğumhane yetki sınıfı
        /// </summary>
        public string DogumhaneModulu { get; set; }

        /// <summary>
        /// Menü yetki sınıfı 
        /// </summary>        
        public int? LanronixMenu { get; set; }

        /// <summary>
        /// Pozitron Pet dosya görme yetkisi
        /// </summary>        
        public string PDosyaGorme { get; set; }
    }
}
