/*
 * Request holding an OnkayitId, a CikisTarihi, a target ServisId with an optional ServisAltId, a
 * DoktorId and an OrderNaklet flag. It does not derive from BaseOnkayitGirisDto.
 */
using System;

namespace Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Request
{
    public class NakilReq
    {
        public decimal OnkayitId { get; set; }
        public DateTime CikisTarihi { get; set; }
        public decimal ServisId { get; set; }
        /// <summary>
        /// ServisAltId is nullable, so an absent value is distinct from 0, unlike ServisId.
        /// </summary>
        public decimal? ServisAltId { get; set; }
        public decimal DoktorId { get; set; }
        public bool OrderNaklet { get; set; }
    }
}
