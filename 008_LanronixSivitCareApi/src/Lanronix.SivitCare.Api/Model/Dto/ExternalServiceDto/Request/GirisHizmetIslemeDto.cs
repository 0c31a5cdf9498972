/*
 * Request that carries the OnkayitId inherited from BaseOnkayitGirisDto, together with a list of
 * HizmetIlacEklemeDto items.
 */
using Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Request.Tani;
using System.Collections.Generic;

namespace Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Request
{
    public class GirisHizmetIslemeDto : BaseOnkayitGirisDto
    {
        public List<HizmetIlacEklemeDto> HizmetIlaclar { get; set; }
        /// <summary>
        /// Optional PaketAsimDto; it stays null unless the client sends one.
        /// </summary>
        public PaketAsimDto PaketAsimNedeni { get; set; }
    }
}
