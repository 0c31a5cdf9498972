/*
 * Age rule with two int bounds, Yas1 and Yas2, and a KuralKontrolDavranisTipi action.
 * KuralBilgi.YasSiniri holds one.
 */
using Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Response.Hizmet
{
    public class YasSiniriKural
    {
        public YasSiniriKural()
        {
            // Both bounds start at 0, and YasIslem starts at IslemYapma.
            Yas1 = 0;
            Yas2 = 0;
            YasIslem = KuralKontrolDavranisTipi.IslemYapma;
        }
        public int Yas1 { get; set; }
        public int Yas2 { get; set; }
        public KuralKontrolDavranisTipi YasIslem { get; set; }
    }
}
