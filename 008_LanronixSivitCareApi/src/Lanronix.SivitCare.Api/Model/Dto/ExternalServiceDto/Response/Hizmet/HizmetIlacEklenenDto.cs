/*
 * Result entry for one added item, as listed in CevapHizmetIslemeDto.CevapHizmetIlaclar. It gives
 * the new YuklenenId with its HizmetId and type, flags for follow-up steps, linked forms, a
 * blocked-item description, and nested entries of the same type.
 */
using Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Enums;
using Lanronix.SivitCare.Ef.Entities.Enums;
using System;
using System.Collections.Generic;

namespace Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Response.Hizmet
{
    public class HizmetIlacEklenenDto
    {
        public Decimal YuklenenId { get; set; }
        public Decimal HizmetId { get; set; }
        /// <summary>
        /// LabDosyaId, Adet and UrunSiraNo are nullable, so null means not set, as distinct from 0.
        /// </summary>
        public Decimal? LabDosyaId { get; set; }
        public Decimal? Adet { get; set; }
        public Decimal? UrunSiraNo { get; set; }
        public ServiceType YuklenenHizmetTuru { get; set; }
        public Boolean RandevuBolumuSecmekGerekiyor { get; set; }
        public Boolean EpikrizZorunlu { get; set; }
        public Boolean EpikrizFormuAc { get; set; }
        /// <summary>
        /// This list holds entries of the same type, so results form a tree that readers have to
        /// walk recursively. There is no constructor, so this list and BagliFormlar are null unless
        /// assigned.
        /// </summary>
        public List<HizmetIlacEklenenDto> BaglantiliPaketHizmetIlaclar { get; set; }
        public List<TaniOnayForm> BagliFormlar { get; set; }
        public Boolean IkinciAmeliyatSecenegiGerekli { get; set; }
        public String EngellenmisHizmetAciklama { get; set; }
    }
}
