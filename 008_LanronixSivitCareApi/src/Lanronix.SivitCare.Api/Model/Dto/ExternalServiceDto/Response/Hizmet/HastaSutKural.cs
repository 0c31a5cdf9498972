/*
 * Limit settings kept in KuralBilgi.SutMax. They combine a period, MaxTuru and count with scope
 * filters for doctor, sex and yatis or poliklinik, a KuralKontrolDavranisTipi action, a MaxFatura
 * flag, an id and Aktif.
 */
using Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Response.Hizmet
{
    public class HastaSutKural
    {
        public HastaSutKural()
        {
            // The scope filters default to their widest values: TumDoktorlar, TumCinsiyetler and
            // Tumu. The counts default to 0, and MaxFatura and Aktif to false, so the rule starts
            // inactive.
            MaxPeriyot = 0;
            MaxTuru = KuralMaxTuru.Belirtilmemis;
            MaxDoktor = KuralMaxDoktor.TumDoktorlar;
            MaxAdet = 0;
            MaxIslem = KuralKontrolDavranisTipi.IslemYapma;
            MaxCinsiyet = CinsiyetSinirTipi.TumCinsiyetler;
            MaxYp = YatisPoliklinikSinirTipi.Tumu;
            MaxFatura = false;
            LanronixId = 0;
            Aktif = false;
        }

        public int MaxPeriyot
        {
            get;
            set;
        }

        public KuralMaxTuru MaxTuru
        {
            get;
            set;
        }

        public KuralMaxDoktor MaxDoktor
        {
            get;
            set;
        }

        public int MaxAdet
        {
            get;
            set;
        }

        public KuralKontrolDavranisTipi MaxIslem
        {
            get;
            set;
        }

        /// <summary>
        /// MaxCinsiyet and MaxYp use the same enum types as KuralBilgi.CinsiyetSiniri and
        /// KuralBilgi.YatisPoliklinikSiniri.
        /// </summary>
        public CinsiyetSinirTipi MaxCinsiyet
        {
            get;
            set;
        }

        public YatisPoliklinikSinirTipi MaxYp
        {
            get;
            set;
        }

        public bool MaxFatura
        {
            get;
            set;
        }

        public int LanronixId
        {
            get;
            set;
        }

        public bool Aktif
        {
            get;
            set;
        }
    }
}
