/*
 * Minimal result record with an Islem flag and Hata text. Islem defaults to false, unlike
 * BaseCevapDto, which starts it true.
 */
using System;

namespace Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Response
{
    public record IslemCevap
    {
        public Boolean Islem { get; set; }
        public String Hata { get; set; }
    }
}
