/*
 * Base class that gives the derived Giris request DTOs their shared decimal OnkayitId.
 */
namespace Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Request.Tani
{
    public class BaseOnkayitGirisDto
    {
        public decimal OnkayitId { get; set; }
    }
}
