/*
 * Point-based performance limit settings: a period, MaxTuru, separate count and point caps, an id
 * and an active flag. There is no behaviour enum. KuralBilgi.PerformansPuanMax holds one.
 */
using Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Response.Hizmet
{
    public class HastaPerformansPuanKural
    {
        public HastaPerformansPuanKural()
        {
            MaxPeriyot = 0;
            MaxTuru = KuralMaxTuru.Belirtilmemis;
            MaxIslemAdet = 0;
            MaxIslemPuan = 0;
            LanronixId = 0;
            // Aktif defaults to true here, while HastaPerformansKural defaults it to false.
            Aktif = true;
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

        /// <summary>
        /// MaxIslemAdet and MaxIslemPuan are two separate int caps. Both start at 0.
        /// </summary>
        public int MaxIslemAdet
        {
            get;
            set;
        }

        public int MaxIslemPuan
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
