/*
 * Describes one item to add, as held in GirisHizmetIslemeDto.HizmetIlaclar. Most members are flat
 * ids, quantities, dates and Boolean flags. It also has an Int32 list Disler and embeds a
 * CevapHizmetIslemeKuralKontrolDto, the response type holding rule-check Items, Hash, KuralBilgi
 * and MuadilBilgi, so that result object can be sent inside the add request.
 */
using Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Enums;
using Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Response.Hizmet;
using Lanronix.SivitCare.Ef.Entities.Enums;
using System;
using System.Collections.Generic;

namespace Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Request
{
    public class HizmetIlacEklemeDto
    {
        /// <summary>
        /// The non-nullable decimal ids default to 0 when a client omits them, so 0 is how an unset
        /// doctor, stock, panel or place id reads. Only the nullable members further down can tell
        /// a missing value apart from zero.
        /// </summary>
        public Decimal HizmetId { get; set; }
        public decimal DoktorId { get; set; }
        public bool DosyaDoktorunuKullan { get; set; }
        public decimal DoktorIdKonsultasyonInceleyen { get; set; }
        public decimal DoktorIdIstemYapan { get; set; }
        public decimal DoktorIdAsistan { get; set; }
        public Decimal Adet { get; set; }
        public Decimal StokKodu { get; set; }
        public decimal UrunGirisSirano { get; set; }
        /// <summary>
        /// IslemTarihi is a non-nullable DateTime, so an omitted date arrives as DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime IslemTarihi { get; set; }
        public ServiceType YuklenenHizmetTuru { get; set; }
        /// <summary>
        /// A plain int? rather than an enum; null means no urgency value was sent.
        /// </summary>
        public int? AciliyetDurumu { get; set; }
        public Boolean Ucretli { get; set; }
        public Decimal DsPuan { get; set; }
        public Boolean FiyatSifir { get; set; }
        public Boolean EgitimHizmeti { get; set; }
        public Decimal LabPanelId { get; set; }
        public Decimal EnjPansSirano { get; set; }
        public Decimal LbysMukerrerTetkikId { get; set; }
        public Boolean BapHizmeti { get; set; }
        public Boolean OtoHizmet { get; set; }               
        public Boolean KizilayTeminliKan { get; set; }
        /// <summary>
        /// When omitted, MesaiTuru takes the zero value of DoktorMesaiTuruSecimi.
        /// </summary>
        public DoktorMesaiTuruSecimi MesaiTuru { get; set; }
        public Decimal UygulayanPersonel { get; set; }
        public String KurumHasta { get; set; }
        public Boolean OtoDoktorDoldur { get; set; }
        /// <summary>
        /// Disler is not initialised, so it is null unless a list is supplied.
        /// </summary>
        public List<Int32> Disler { get; set; }
        public Boolean HizmetIslemeKurallariniDenetle { get; set; }
        /// <summary>
        /// This property embeds a whole response object inside the request.
        /// HizmetIslemeKurallariniDenetle above is a separate flag; nothing in this class links the
        /// two.
        /// </summary>
        public CevapHizmetIslemeKuralKontrolDto HizmetIslemeKuralKontrol { get; set; }
        public Boolean HizmetEklemeSonuYapilacakIslem { get; set; }
        public Boolean KanBankasiIslemi { get; set; }
        /// <summary>
        /// BagliYuklenenSirano, IslemYapan and TeletipSorgulamaBilgisiId are nullable, so null
        /// means absent. IstemNo and UygulamaYeriId default to 0.
        /// </summary>
        public Decimal? BagliYuklenenSirano { get; set; }
        public Boolean DisKonsulteHizmeti { get; set; }
        public String TeletipAccNo { get; set; }
        public Decimal IstemNo { get; set; }
        public String Not { get; set; }
        public Decimal? IslemYapan { get; set; }
        public Decimal? TeletipSorgulamaBilgisiId { get; set; }
        public Decimal UygulamaYeriId { get; set; }
    }
}
