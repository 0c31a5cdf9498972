/*
 * Price and equivalent-item (Muadil) data for one service. It has a validity window, several
 * price, share and point amounts, a Kdv rate, enum classifiers and a nested
 * CevapHizmetIlacBilgiDto. It is also the type of CevapHizmetIslemeKuralKontrolDto.MuadilBilgi.
 */
using Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Enums;
using Lanronix.SivitCare.Ef.Entities.Enums;
using System;

namespace Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Response.Hizmet
{
    public class CevapHizmetFiyatBilgiDto : BaseCevapDto
    {
        public Decimal MuadilId { get; set; }
        public Decimal MuadilUrunSira { get; set; }
        public string MuadilUrunKodu { get; set; }
        public string MuadilAdi { get; set; }
        public DateTime BaslangicTarihi { get; set; }
        /// <summary>
        /// BitisTarihi is nullable, unlike BaslangicTarihi, so a missing end date can be
        /// represented as null.
        /// </summary>
        public DateTime? BitisTarihi { get; set; }
        /// <summary>
        /// SatisFiyati, SatisFiyati1, SatisFiyati2, SutFiyati and the other amounts are independent
        /// Decimal fields. Nothing in this class derives one from another.
        /// </summary>
        public Decimal SatisFiyati { get; set; }
        public Decimal SutFiyati { get; set; }
        public Decimal SatisFiyati1 { get; set; }
        public Decimal SatisFiyati2 { get; set; }
        public Decimal TamamlayiciFiyat { get; set; }
        public Decimal TamamlayiciHastaPayi { get; set; }
        public Decimal IndirimTutari { get; set; }
        public Decimal PerakendeFiyati { get; set; }
        public Decimal AlisFiyati { get; set; }
        public Decimal DsPuan { get; set; }
        public Decimal DsPuaniMhrs { get; set; }
        public Decimal DsPuaniEnabiz { get; set; }
        public Decimal Katsayi { get; set; }
        public MuadilFiyatTuru FiyatTuru { get; set; }
        public Decimal EmekliKatilimOrani { get; set; }
        public Decimal CalisanKatilimOrani { get; set; }
        /// <summary>
        /// Kdv is an Int32, unlike the Decimal amounts around it, so a fractional rate cannot be
        /// stored here.
        /// </summary>
        public Int32 Kdv { get; set; }
        public Decimal UrunGirisSirano { get; set; }
        public ServiceType YuklenenHizmetTuru { get; set; }
        public VezneIslemTuru VezneIslemTuru { get; set; }
        /// <summary>
        /// The nested object also derives from BaseCevapDto, so it carries its own Islem and error
        /// fields, separate from the outer ones. It is null unless assigned.
        /// </summary>
        public CevapHizmetIlacBilgiDto HizmetIlacBilgi { get; set; }
        public Decimal MduSatisFiyati { get; set; }
        public decimal BirimFiyat { get; set; }
        public bool ProvisyonIstekOlusturulsun { get; set; }
        /// <summary>
        /// UltrasonArtiPuan is nullable, so null means no value, as opposed to 0.
        /// </summary>
        public decimal? UltrasonArtiPuan { get; set; }
        /// <summary>
        /// The explicit empty constructor still runs the BaseCevapDto constructor, so Islem starts
        /// true.
        /// </summary>
        public CevapHizmetFiyatBilgiDto() { }
    }
}
