/*
 * Adds a decimal TaniOntaniId to the OnkayitId inherited from BaseOnkayitGirisDto.
 */
namespace Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Request.Tani
{
    public class GirisHastaTaniAnaUpdateDto : BaseOnkayitGirisDto
    {
        public decimal TaniOntaniId { get; set; }
    }
}
