/*
 * Input for a rule check on a single HizmetId, with its doctor, HizmetTuru, Adet, Tarih and flags.
 * It does not derive from BaseOnkayitGirisDto, so it carries no OnkayitId of its own.
 */
using Lanronix.SivitCare.Ef.Entities.Enums;
using System;
using System.Collections.Generic;

namespace Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Request
{
    public class GirisHizmetIslemeKuralKontrolDto
    {
        /// <summary>
        /// The Decimal ids default to 0 when omitted, so 0 is what an unsent HizmetId, DoktorId,
        /// UrunGirisId or StokKodu reads as.
        /// </summary>
        public Decimal HizmetId { get; set; }
        public Decimal DoktorId { get; set; }
        public ServiceType HizmetTuru { get; set; }
        public Decimal Adet { get; set; }
        public DateTime Tarih { get; set; }
        public Boolean SonuclariTemizle { get; set; }
        /// <summary>
        /// Disler is never initialised here, so it is null unless the client sends a list.
        /// </summary>
        public List<Int32> Disler { get; set; }
        public Boolean PaketKarsiligiHizmetGirisi { get; set; }
        public Decimal UrunGirisId { get; set; }
        public Boolean KizilayTeminliKan { get; set; }
        public Boolean Ucretli { get; set; }
        public Decimal StokKodu { get; set; }
    }
}
