/*
 * Patient performance limit settings: a period, MaxTuru, a count, a KuralKontrolDsDavranisTipi
 * action, an id, an active flag, and two flags split by ayaktan and yatan.
 * KuralBilgi.PerformansMax holds one.
 */
using Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Response.Hizmet
{
    public class HastaPerformansKural
    {
        public HastaPerformansKural()
        {
            // Every member starts at zero, false or its Belirtilmemis or IslemYapma value, so the
            // rule is inactive until Aktif is set.
            MaxPeriyot = 0;
            MaxTuru = KuralMaxTuru.Belirtilmemis;
            MaxAdet = 0;
            // MaxIslem uses KuralKontrolDsDavranisTipi, not the KuralKontrolDavranisTipi used by
            // DoktorMaxKural and HastaSutKural.
            MaxIslem = KuralKontrolDsDavranisTipi.IslemYapma;
            LanronixId = 0;
            Aktif = false;
            PuanAlmasinAyaktan = false;
            PuanAlmasinYatan = false;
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

        public int MaxAdet
        {
            get;
            set;
        }

        public KuralKontrolDsDavranisTipi MaxIslem { get; set; }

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

        /// <summary>
        /// PuanAlmasinAyaktan and PuanAlmasinYatan are independent flags that both default to
        /// false.
        /// </summary>
        public bool PuanAlmasinAyaktan
        {
            get;
            set;
        }

        public bool PuanAlmasinYatan
        {
            get;
            set;
        }
    }
}
