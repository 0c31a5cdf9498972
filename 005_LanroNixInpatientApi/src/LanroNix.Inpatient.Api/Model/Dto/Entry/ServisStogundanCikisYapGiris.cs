/*
 * Input for issuing items out of a service stock: the stock movement type, stock and product keys,
 * quantity and expiry date, linked order-application and prescription rows, and QR-code data with
 * flags for QR checks and maximum-dose overrun permission.
 */
using LanroNix.Inpatient.Ef.Entities.Enums;
using System;
using System.Collections.Generic;

namespace LanroNix.Inpatient.Api.Model.Dto.Entry
{
    public class ServisStogundanCikisYapGiris
    {
        public ServisStogundanCikisYapGiris()
        {
            LdaSirano = 0;
            LdaSirano = 0;
            IslemFisNo = 0;
            NakilAyrintiNo = 0;
        }
        public StokHareketTurleri StokHareketTuru { get; set; }

        public int StokTakipSirano { get; set; }

        public int UrunSirano { get; set; }
        /// <summary>
        /// Uygulamadan geliyorsa doldurulur.
        /// </summary>
        public decimal? UygulamaYapan { get; set; } = null;

        /// <summary>
        /// ReceteAyrintiSirano, IslemFisNo, NakilAyrintiNo, LdaSirano and LdSirano default to zero
        /// when not supplied.
        /// </summary>
        public int ReceteAyrintiSirano { get; set; } = 0;

        public int IslemFisNo { get; set; } = 0;

        public decimal NakilAyrintiNo { get; set; } = 0;

        /// <summary>
        /// A float quantity, so fractional amounts can be issued.
        /// </summary>
        public float CikilacakMiktar { get; set; }

        /// <summary>
        /// Miat and IslemTarihi are non-nullable, so an omitted value arrives as DateTime.MinValue.
        /// </summary>
        public DateTime Miat { get; set; }

        public int LdaSirano { get; set; } = 0;

        public decimal StokKodu { get; set; }

        public int LdSirano { get; set; } = 0;

        public int OrderUygulamaAyrintiSirano { get; set; }

        public DateTime IslemTarihi { get; set; }

        public int OnkayitSiraNo { get; set; }

        /// <summary>
        /// This single QR code and both QR lists below are not initialised, so each may be null.
        /// </summary>
        public QrCode KarekodZorunluluk { get; set; }

        public bool ServisStoguKarekodKontrol { get; set; }

        public List<QrCode> HastayaDusumKarekodListesi { get; set; }

        public List<QrCode> ListKarekodZorunluluk { get; set; }

        public bool StoktanOnayliBitis { get; set; }

        /// <summary>
        /// Maksimum doz aşımı yetkisi için yetki sorgusu dönüşü true olarak gelirse true olarak atanacak.
        /// </summary>
        public bool MaxDozAsimEkle { get; set; }

        /// <summary>
        /// eğer Uygulama işlemi ile gelmiş ise order uygulama tablosunun pk si yollanmalı.
        /// </summary>
        public int? OrderUygulamaNo {get;set;}
    }
}
