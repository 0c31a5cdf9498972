/*
 * Common result fields inherited by the Cevap response DTOs and HastaTaniEklenenDto.
 */
namespace Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Response.Hizmet
{
    public class BaseCevapDto
    {
        public BaseCevapDto()
        {
            // Islem starts true, so a response reports success unless code sets it to false. The
            // string fields start null.
            Islem = true;
        }

        public bool Islem { get; set; }
        public string HataKodu { get; set; }
        public string Aciklama { get; set; }
        public bool Uyari { get; set; }
        public string UyariMesaji { get; set; }
    }
}
