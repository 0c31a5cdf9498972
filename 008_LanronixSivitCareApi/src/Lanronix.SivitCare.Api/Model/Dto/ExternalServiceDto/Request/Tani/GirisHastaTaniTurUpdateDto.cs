/*
 * Adds a TaniOntaniId and a DiagnosisPreDefinitive value, YeniTaniTuru, to the OnkayitId inherited
 * from BaseOnkayitGirisDto.
 */
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Request.Tani
{
    public class GirisHastaTaniTurUpdateDto : BaseOnkayitGirisDto
    {
        public decimal TaniOntaniId { get; set; }
        public DiagnosisPreDefinitive YeniTaniTuru { get; set; }
    }
}
