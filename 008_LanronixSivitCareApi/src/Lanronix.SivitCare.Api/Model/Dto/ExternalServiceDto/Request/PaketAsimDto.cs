/*
 * Pairs a PaketAsimNedeni enum value with free-text Aciklama. GirisHizmetIslemeDto holds one of
 * these in its PaketAsimNedeni property.
 */
using Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Request
{
    public class PaketAsimDto
    {
        public PaketAsimNedeni Neden { get; set; }
        public string Aciklama { get; set; }
    }
}
