/*
 * Per-doctor limit settings: a maximum count, MaxTuru, a period and the KuralKontrolDavranisTipi
 * applied when the limit is hit. KuralBilgi.DoktorMax holds one.
 */
using Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Response.Hizmet
{
    public class DoktorMaxKural
    {
        public DoktorMaxKural()
        {
            // The defaults are zero amounts, Belirtilmemis and IslemYapma. Aktif starts true,
            // unlike HastaPerformansKural and HastaSutKural, whose constructors set Aktif to
            // false.
            MaxAdet = decimal.Zero;
            MaxTuru = KuralDoktorMaxTuru.Belirtilmemis;
            MaxPeriyot = decimal.Zero;
            MaxIslem = KuralKontrolDavranisTipi.IslemYapma;
            LanronixId = decimal.Zero;
            Aktif = true;
        }

        /// <summary>
        /// MaxAdet, MaxPeriyot and LanronixId are decimal here, while the sibling rule classes type
        /// the same names as int.
        /// </summary>
        public decimal MaxAdet { get; set; }
        public KuralDoktorMaxTuru MaxTuru { get; set; }
        public decimal MaxPeriyot { get; set; }
        public KuralKontrolDavranisTipi MaxIslem { get; set; }
        public decimal LanronixId { get; set; }
        public bool Aktif { get; set; }
    }
}
