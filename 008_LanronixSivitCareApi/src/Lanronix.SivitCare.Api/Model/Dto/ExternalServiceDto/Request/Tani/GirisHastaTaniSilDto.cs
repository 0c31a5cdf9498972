/*
 * A standalone pair of OnkayitId (Decimal) and TaniOntaniId (Int32). It does not derive from
 * BaseOnkayitGirisDto.
 */
using System;

namespace Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Request.Tani
{
    public class GirisHastaTaniSilDto
    {
        public Decimal OnkayitId { get; set; }
        public Int32 TaniOntaniId {  get; set; }
    }
}
