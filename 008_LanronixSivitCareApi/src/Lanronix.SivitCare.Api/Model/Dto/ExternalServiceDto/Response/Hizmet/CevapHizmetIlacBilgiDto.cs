/*
 * Descriptive data for one service: codes, name, unit quantity and price, group identifiers, many
 * Boolean behaviour flags, linked forms and nullable Mdu rates. One property is computed from
 * GrupAdi. It is nested in CevapHizmetFiyatBilgiDto.HizmetIlacBilgi.
 */
using Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Enums;
using System;
using System.Collections.Generic;

namespace Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Response.Hizmet
{
    public class CevapHizmetIlacBilgiDto : BaseCevapDto
    {
        public CevapHizmetIlacBilgiDto()
        {
            // BagliFormlar starts as an empty list, so readers get an empty list rather than null
            // when no forms are linked.
            BagliFormlar = new List<TaniOnayForm>();
        }
        public Decimal HizmetId { get; set; }
        public String Kodu { get; set; }
        public string DsKodu { get; set; }
        public String HizmetAdi { get; set; }
        public Decimal BirimAdedi { get; set; }
        public Decimal BirimFiyat { get; set; }
        public Boolean Yildiz { get; set; }
        /// <summary>
        /// YildizOran is an int that sits beside the Yildiz flag. Nothing in this class ties the
        /// two together.
        /// </summary>
        public int YildizOran { get; set; }
        public Boolean PaketeDahil { get; set; }
        public Boolean PahaliMalzeme { get; set; }
        public Decimal GelirKodu { get; set; }
        public Decimal GrupKodu { get; set; }
        public Boolean UygulamaYeriSecmekGerekli { get; set; }
        public Boolean UygulamaYeriCokluSecim { get; set; }
        public Boolean DisNoSecmekGerekli { get; set; }
        public Boolean BolumSecmekGerekli { get; set; }
        public String GrupAdi { get; set; }
        public Decimal RandevuBaglanti { get; set; }
        public Boolean MedulaGunuBirlikHizmet { get; set; }
        public Int32 HizmetListeKontrolGun { get; set; }
        public Boolean SonucYazmakGerekli { get; set; }
        public Boolean ServistenSonucGir { get; set; }
        public Boolean TanimliPsikoTest { get; set; }
        public Boolean HizmetAdetiDegistirilebilsin { get; set; }
        public Boolean TanimliSkala { get; set; }
        /// <summary>
        /// BagliFormlarInt and the BagliFormlar list are separate stored members. Nothing in this
        /// class derives one from the other, so whatever fills them sets each on its own.
        /// </summary>
        public long BagliFormlarInt { get; set; }
        public List<TaniOnayForm> BagliFormlar { get; set; }
        public Boolean HizmetGirisKontrolYapilsin { get; set; }
        public Decimal BaglantiliPaketKodu { get; set; }
        public Boolean PatolojikBilgiFormuDoldur { get; set; }
        public Boolean OnaysizFaturalanabilir { get; set; }
        public DosyaIzlemeDurum DosyaIzlemeDurumu { get; set; }
        public Boolean ProtezKatilimPayi { get; set; }
        public Boolean HerZamanUcretli { get; set; }
        public Boolean DiyetHizmeti { get; set; }
        /// <summary>
        /// Ek9Mu has no setter and is recomputed on every read. It is true only when GrupAdi equals
        /// "PAK" exactly, using case-sensitive ordinal string equality. A null GrupAdi, or a value
        /// such as "pak", gives false.
        /// </summary>
        public Boolean Ek9Mu => GrupAdi == "PAK";
        /// <summary>
        /// MduOran and MduOranYatan are nullable, so null means no rate, as opposed to a 0 rate.
        /// </summary>
        public Decimal? MduOran { get; set; }
        public Decimal? MduOranYatan { get; set; }
        public Boolean Ek2A2 { get; set; }
        public String HizmetNotu { get; set; }
        public Boolean MduIstisnaiHizmet { get; set; }
        public Boolean EpikrizZorunlu { get; set; }
        public Boolean EpikrizFormuAc { get; set; }
    }
}
