/*
 * Base for order services: it holds the EF context and helper services, opens a database session
 * for the current user when built, and supplies the lookups and checks that derived services run
 * before changing orders. Checks read program constants, stock movement rows, order application
 * rows and request records. One check also writes a failure message into the caller's response
 * object.
 */
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Inpatient.Api.Constants;
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Api.Model.Dto.Base;
using LanroNix.Inpatient.Api.Services.Contracts;
using local = LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Inpatient.Ef.Entities.Utils;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanroNix.Inpatient.Api.Services.Base
{
    public abstract partial class OrderBaseSvc : Disposable
    {
        protected readonly ILogger<OrderIslemSvc> _logger;
        protected readonly InpatientContext _context;
        protected readonly ICurrentUserSvc _currentUser;
        protected readonly IPConstantsSvc _pConstantsSvc;
        protected readonly IKullaniciSvc _kullaniciSvc;
        protected readonly IStoreSvc _storeSvc;
        protected List<OrderType?> OrderHariciKumesi = new List<OrderType?>() { OrderType.Ilac, OrderType.Solution, OrderType.Tibbi };

        protected OrderBaseSvc(
            ILogger<OrderIslemSvc> logger,
            InpatientContext context,
            ICurrentUserSvc currentUser,
            IPConstantsSvc pConstantsSvc,
            IKullaniciSvc kullaniciSvc,
            IStoreSvc storeSvc)
        {
            this._logger = logger;
            this._context = context;
            this._currentUser = currentUser;
            this._pConstantsSvc = pConstantsSvc;
            this._kullaniciSvc = kullaniciSvc;
            this._storeSvc = storeSvc;
            // The session is set in the constructor, so it is in place before any query issued by
            // this class or a derived service.
            _context.PostgreDbSetSession(_currentUser.Sid, inpatientConstants.ModuleCode, _currentUser.Username, _currentUser.InstutionId);
        }

        #region Tanimlamalar

        /// <summary>
        /// True when either of the two program constants is on; it is read again on every access.
        /// </summary>
        internal bool OrderDisardanUrunStokKontrolAktif => _pConstantsSvc.GetProgConstBool("ORDER_DISARDAN_URUN_STOK_KONTROL_AKTIF") || _pConstantsSvc.GetProgConstBool("ORDER_DISARDAN_URUN_STOK_KONTROL_OTOMATIK");


        /// <summary>
        /// Runs a query on every access and yields null when no user row matches the current user
        /// id.
        /// </summary>
        internal string KullaniciTc => _context.Kullanicilar.Where(x => x.Id == _currentUser.UserId).Select(s => s.TcKimlikNo).FirstOrDefault();
        #endregion


        #region TedaviPlan Yardimci Metodlar 

        protected List<OrderType?> OrderIlacTuruKumesiList()
        {
            // A new list is built on each call. With the flag on it holds IlacGenerik, IlacYerli
            // and Ilac; with it off, only the first two.
            var lOrderTurleri = new List<OrderType?>() { OrderType.IlacGenerik, OrderType.IlacYerli };
            if (OrderDisardanUrunStokKontrolAktif)
                lOrderTurleri.Add(OrderType.Ilac);
            return lOrderTurleri;
        }


        /// <summary>
        /// Re-evaluates the stock-control flag on every read instead of keeping one list.
        /// </summary>
        protected List<OrderType?> OrderIlacTuruKumesi => OrderIlacTuruKumesiList();

        /// <summary>
        /// Verilecek uygulamanın tedavi saatinden sistem tarihine gore tanımlı süreden sonra olma kontrolunu yapar
        /// </summary>
        /// <param name="uygulamaBilgisi"></param>
        /// <returns></returns>
        internal bool GecUygulamaNotuKontroluYap(OrderUygulamaBilgisi uygulamaBilgisi)
        {
            var gecUygulamaIzinSuresi = this._pConstantsSvc.GetProgConstInt("ORDER_GEC_UYGULAMA_SURESI");
            // A zero or negative setting turns the late check off.
            if (gecUygulamaIzinSuresi <= 0)
                return false;

            var suan = DateTime.Now;
            // A missing planned time falls back to now, giving about zero hours, so it is never
            // late.
            var tedaviZamani = uygulamaBilgisi.OrderUygulamaPlanlamaSaati ?? DateTime.Now;
            // Absolute value, so a planned time in the future counts the same as one in the past.
            // Example: limit 2, planned 10:00, now 13:30 gives 3.5, which is over 2, so true.
            var aralikSaat = Math.Abs((suan - tedaviZamani).TotalHours);

            return aralikSaat > gecUygulamaIzinSuresi;
        }


        internal bool OrderinIstemiVar(decimal receteAyrintiSirano, decimal orderUygulamaAyrintiSirano)
        {
            bool result = false;
            // A zero number skips its query; if both numbers are zero the result is false.
            if (orderUygulamaAyrintiSirano != 0)
            {
                result = _context              /// iade durumunda OrderUygulamaNo - OrderAyrintiNo bilgileri kontrol edilir.
                .ServisStokGirisCikis.Count(p =>
                p.OrderUygulamaNo == orderUygulamaAyrintiSirano &&
                p.DevirGirisCikis == "G") > 0;
            }

            // Falls back to the recipe detail number only when no match was found by application
            // number, and only counts rows with no application number (null or 0).
            if (!result && receteAyrintiSirano != 0)
            {
                result = _context              /// iade durumunda OrderUygulamaNo - OrderAyrintiNo bilgileri kontrol edilir.
               .ServisStokGirisCikis.Count(p =>
               p.OrderAyrintiNo == receteAyrintiSirano &&
               p.DevirGirisCikis == "G" &&
               (p.OrderUygulamaNo ?? 0) == 0) > 0;
            }
            return result;
        }

        /// <summary>
        /// Daha once iptal edilmis tedavinin tekrar iptal edilmesini engeller
        /// </summary>
        internal bool TedaviDahaOncedenBitirilmis(decimal aOrderUygulamaNo)
        {
            // If no row has this id, FirstOrDefault yields the default value for the lookup below.
            var lReceteAyrintiNo = _context.OrderUygulamaAyrinti.Where(o => o.Id == aOrderUygulamaNo).Select(o => o.OrderHizmetId).FirstOrDefault();
            var lUygulamaNolar = _context.OrderUygulamaAyrinti.Where(x => x.OrderHizmetId == lReceteAyrintiNo).Select(s => s.Id).ToList();
            // Checks every application of the same service line, not only the given one, for an
            // uncancelled "ended" movement.
            return _context.OrderUygulamaHareket.Where(x => lUygulamaNolar.Contains(x.OrderUygulamaNo) && x.IptalTarihi == null && x.Tur == OrderUygulamaHareketTuru.TedaviOrderuUygulamaSonlandirildi).Any();
        }

        internal IQueryable<ServisStokGirisCikisOrderGirisDetayNoBilgisi> ServisStokGisiCikisOrderGirisDetayNoBilgisiGetir()
        {
            // Sums Miktar per GirisDetayNo; it stays an IQueryable, so callers can filter it
            // further before it runs in the database.
            return _context.ServisStokGirisCikis.GroupBy(p => p.GirisDetayNo)
               .Select(p => new ServisStokGirisCikisOrderGirisDetayNoBilgisi
               {
                   GirisDetayNo = (decimal?)p.Key,
                   Miktar = p.Sum(pp => pp.Miktar)
               });
        }

        #endregion

        #region Shared Methods

        /// <summary>
        /// When a matching status is found, the response gets the message and Success is set to
        /// false; otherwise it is left unchanged. A true result tells the caller to stop.
        /// </summary>
        internal bool OrderGeriIadeEczKabulGormusmu<TCevap>(ref TCevap cevap, decimal orderUygulamaAyrintiSirano) where TCevap : OrderBaseResponseDto, new()
        {

            bool bGeriIadeEdilmis = false;
            var lOrderStatuslar = new List<OrderStatus?>() { OrderStatus.GeriIadeEFaturaGonderildi, OrderStatus.GeriIadeFProvizeGonderildi };
            bGeriIadeEdilmis = _context.OrderUygulamaAyrinti.Any(p => lOrderStatuslar.Contains(p.Durumu) && p.Id == orderUygulamaAyrintiSirano);
            if (bGeriIadeEdilmis)
            {
                cevap.ErrorMsg = "Geri İade Eczane Tarafından Kabul Edilmiş. İşleminiz İptal Ediliyor.";
                cevap.Success = false;
            }
            return bGeriIadeEdilmis;
        }

        internal bool IstemUrunleriServiseGeldiOnayi(decimal aIstemNo)
        {
            var yeni = _context.TopluIstem.FirstOrDefault(x => x.Id == aIstemNo);
            // A request that is not found counts as confirmed; an existing one passes only when
            // the flag equals 1.
            if (yeni != null)
                return yeni.ServisUrunGeldiOnayi == 1;
            else
                return true;
        }
        #endregion
    }
}
