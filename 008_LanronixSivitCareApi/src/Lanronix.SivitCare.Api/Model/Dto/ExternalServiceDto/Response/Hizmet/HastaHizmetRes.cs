/*
 * Flat row describing one recorded service: who requested and performed it, quantities, prices and
 * shares, codes, dates and status flags.
 */
using System;

namespace Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Response.Hizmet
{
    public class HastaHizmetRes
    {
        /// <summary>
        /// Id and IstemNo are non-nullable, while most numeric members are nullable, so only those
        /// two default to 0 rather than null.
        /// </summary>
        public Decimal IstemNo { get; set; }
        public Boolean RaporCikti { get; set; }
        public Boolean FilmCikti { get; set; }
        public Decimal? MduHastaPayi { get; set; }
        public Decimal? DoktorId { get; set; }
        public String KullaniciKurumHasta { get; set; }
        public Decimal? TetkikKodu { get; set; }
        public Decimal? LisGonderildi { get; set; }
        public Decimal? GelirKodu { get; set; }
        public Boolean SonucGirilsin { get; set; }
        public Boolean HizmetIslenirkenSonucSor { get; set; }
        public String AmeliyatGrubugun { get; set; }
        /// <summary>
        /// EgitimHizmeti is a String here, whereas HizmetIlacEklemeDto types the same name as
        /// Boolean.
        /// </summary>
        public String EgitimHizmeti { get; set; }
        /// <summary>
        /// MesaiTuru is a nullable decimal here, not the DoktorMesaiTuruSecimi enum used in
        /// HizmetIlacEklemeDto.
        /// </summary>
        public decimal? MesaiTuru { get; set; }
        public String Renk { get; }
        public Decimal? Tetkikdurumu { get; set; }
        public String IsleyenServisaltAdi { get; set; }
        public Decimal? IslemYapanId { get; set; }
        public String IslemYapanDr { get; set; }
        public String IstemYapanDr { get; set; }
        /// <summary>
        /// HastaPayi, TamamlayiciFiyat, Fiyat and Adet are nullable, so null means no value, as
        /// distinct from 0.
        /// </summary>
        public Decimal? HastaPayi { get; set; }
        public Decimal? TamamlayiciFiyat { get; set; }
        public Decimal? Fiyat { get; set; }
        public Decimal? Adet { get; set; }
        public String HizmetAdi { get; set; }
        public String HizmetKodu { get; set; }
        public String IslemGirenKullanici { get; set; }
        public DateTime? IslemTarihi { get; set; }
        public String KurumHasta { get; set; }
        public Decimal Id { get; set; }
        public Decimal? DsPuan { get; set; }
        public String Icon { get; }
    }
}
