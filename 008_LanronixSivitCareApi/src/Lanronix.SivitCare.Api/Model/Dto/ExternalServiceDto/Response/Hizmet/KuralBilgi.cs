/*
 * Rule set for one service, carried in CevapHizmetIslemeKuralKontrolDto.KuralBilgi. It holds
 * identifying fields, Boolean switches, sex and yatis or poliklinik limits, and six nested rule
 * objects: age, hours, doctor max, Sut max, performance and performance points.
 */
using Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Enums;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Response.Hizmet
{
    public class KuralBilgi
    {
        public decimal HizmetId
        {
            get;
            set;
        }

        public string HizmetKodu
        {
            get;
            set;
        }

        public string HizmetAdi
        {
            get;
            set;
        }

        /// <summary>
        /// EkTetkikKodu, GelirKodu and RandevuBaglanti are nullable here. CevapHizmetIlacBilgiDto
        /// types GelirKodu and RandevuBaglanti as non-nullable Decimal, so mapping between the two
        /// needs a value for null.
        /// </summary>
        public decimal? EkTetkikKodu
        {
            get;
            set;
        }

        public decimal? GelirKodu
        {
            get;
            set;
        }

        public decimal? RandevuBaglanti
        {
            get;
            set;
        }

        public bool HizmetAktif
        {
            get;
            set;
        }

        public bool BolumOnayiOlmadanHizmetIsle
        {
            get;
            set;
        }

        public bool UygulamaYeriSec
        {
            get;
            set;
        }

        public bool HizmetIslerkenSonucSor
        {
            get;
            set;
        }

        public bool MukerrerTetkikKontroluYapilsin
        {
            get;
            set;
        }

        public bool HizmetNotuZorunlu
        {
            get;
            set;
        }

        public bool PoliklinikteKesiSor
        {
            get;
            set;
        }

        public bool DisSec
        {
            get;
            set;
        }

        public bool DisNumarasinaGoreKontrolEt
        {
            get;
            set;
        }

        /// <summary>
        /// Unless set, CinsiyetSiniri and YatisPoliklinikSiniri hold their enums' zero values, not
        /// the TumCinsiyetler or Tumu values that HastaSutKural assigns explicitly.
        /// </summary>
        public CinsiyetSinirTipi CinsiyetSiniri
        {
            get;
            set;
        }

        public YatisPoliklinikSinirTipi YatisPoliklinikSiniri
        {
            get;
            set;
        }

        /// <summary>
        /// KuralBilgi has no constructor, so YasSiniri and the other nested rule objects below are
        /// null until assigned. Their own constructor defaults apply only once an instance is
        /// created.
        /// </summary>
        public YasSiniriKural YasSiniri
        {
            get;
            set;
        }

        public MesaiKural MesaiBilgileri
        {
            get;
            set;
        }

        public DoktorMaxKural DoktorMax
        {
            get;
            set;
        }

        public HastaSutKural SutMax
        {
            get;
            set;
        }

        public HastaPerformansKural PerformansMax
        {
            get;
            set;
        }

        public HastaPerformansPuanKural PerformansPuanMax
        {
            get;
            set;
        }

        public bool PaketAsimiDahilEtme
        {
            get;
            set;
        }
    }
}
