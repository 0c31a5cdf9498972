/*
 * Creates and maintains prescription detail rows (ReceteAyrinti) and their per-dose schedule
 * through the shared EF context `_context`, stamping `_currentUser.UserId` on the rows it writes.
 * GetIstemNoIslem looks up a request number that is already active for a product.
 * Create2IstemNoReceteAyrinti either rewrites an existing row or inserts a new one, saving at once
 * and returning the row's Id. OrderUygulamaAyrintilariEkle takes the product's planned clock
 * times, moves those that fall before the next-day cutoff to the end of the list, and hands each
 * resulting time to Create2OrderSatirEkle.
 */
using System.Security.Principal;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Ef;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Inpatient.Ef.Entities.Utils;
using Microsoft.EntityFrameworkCore;

namespace LanroNix.Inpatient.Api.Services.Base
{
    public abstract partial class OrderBaseSvc : Disposable
    {
        /// <summary>
        /// Returns the IstemNo of the first row the query yields for this registration and product.
        /// Rows are joined to their Recete header, and only active-order headers count. Any row
        /// that is nurse-rejected or pharmacy-cancelled is skipped.
        /// </summary>
        internal int GetIstemNoIslem(int onkayitId, int urunSiraNo)
        {
            var lst = new List<OrderStatus>
                {OrderStatus.NURSE_REJECT, OrderStatus.PHARMACY_CONFIRM_CANCEL};
            // The trailing `?? 0` turns both "no matching row" and "matching row with a null
            // IstemNo" into 0.
            return (from ra in _context.ReceteAyrinti
                        join r in _context.Recete on ra.ReceteNo equals r.Id
                        where r.KayitSiraNo == onkayitId
                              && r.Turu == ReceteOrder.ACTIVE_ORDER
                              && ra.IlacKodu == urunSiraNo
                              && !lst.Contains((OrderStatus) ra.Durumu)
                        select ra.IstemNo)
                       .FirstOrDefault() ?? 0;
        }

        /// <summary>
        /// Upserts one prescription detail row and returns its Id. When raId is positive and a row
        /// with that Id exists, the row is rewritten in place. Otherwise, including raId of 0 or an
        /// Id that is not found, a new row is inserted.
        /// </summary>
        internal int Create2IstemNoReceteAyrinti(
            int orderId, //Dt_Recete'nin "SiraNo"su
            OrderUrunBilgi urunBilgi,
            float? adet, //OrderMiktar param.OrderUrunBilgi.Adet, 
            int istemNo,
            decimal raId = 0, //[OrderAyrinti].[SiraNo](KullananArac)
            bool aOnayliBitisliIcinIstemGerekiyor = true,
            int? aUstReceteAyrintiNo = null)
        {
            //eyer order degistirildiyse
            if (raId > 0)
            {
                // A positive raId that matches no row is not an error: control falls through to
                // the insert path below.
                var raGuncelle = _context.ReceteAyrinti.FirstOrDefault(f => f.Id == raId);

                if (raGuncelle != null)
                {
                    raGuncelle.SonradanEklenen = urunBilgi.SonradanEklenen;
                    raGuncelle.ReceteNo = orderId;
                    raGuncelle.IlacKodu = urunBilgi.UrunId;
                    raGuncelle.V1 = urunBilgi.Doz1; //Mikrar
                    raGuncelle.V2 = adet;
                    raGuncelle.Turu = (int) ReceteOrder.ACTIVE_ORDER;
                    raGuncelle.LuzumuHalinde = urunBilgi.LuzumuHalinde;
                    raGuncelle.StoktanUygulanacak = urunBilgi.StoktanUygulanacak;
                    raGuncelle.Uygulandi = 0;
                    raGuncelle.Durumu = OrderStatus.OPEN;
                    // On update the flag follows the passed istemNo, so 0 means not yet recorded.
                    // The insert path instead derives it from urunBilgi.IstemYapilsin.
                    raGuncelle.IstemYapildi = istemNo == 0
                        ? PharmacyRequestStatus.KAYIT_YAPILMADI
                        : PharmacyRequestStatus.KAYIT_YAPILDI;
                    raGuncelle.IstemNo = istemNo;
                    raGuncelle.Actok = urunBilgi.AcTok;
                    raGuncelle.KullanimSekli = urunBilgi.KullanimSekli;
                    raGuncelle.Kutu = urunBilgi.Kutu;
                    // Two values are packed into one field as high part × 256 + low part. For
                    // example, GunHaftaAy 2 and Edtzamanadet 3 give 2 × 256 + 3 = 515.
                    raGuncelle.GunHaftaAy = (urunBilgi.GunHaftaAy * 256) + urunBilgi.Edtzamanadet;
                    raGuncelle.IstemYapan = _currentUser.UserId;
                    raGuncelle.DepoNo = urunBilgi.DepoNo;
                    raGuncelle.OrderTuru = urunBilgi.OrderTuru;
                    raGuncelle.Aciklama = urunBilgi.Aciklama;
                    raGuncelle.SonradanEklenen = urunBilgi.SonradanEklenen;
                    raGuncelle.BitecegiSure = urunBilgi.BitecegiSure;
                    raGuncelle.DakikadaGidecekMiktar = urunBilgi.DakikadaGidecekMiktar;
                    // Boolean inputs are stored as the strings "T" and "F", here and in every flag
                    // below.
                    raGuncelle.SerumlaBirlikte = urunBilgi.SerumlaBirlikte ? "T" : "F";
                    raGuncelle.CvOrder = urunBilgi.CvOrder ? "T" : "F";
                    raGuncelle.GozBilgisi = urunBilgi.GozBilgisi;
                    raGuncelle.IslemYapan = _currentUser.UserId;
                    raGuncelle.OnayliBitis = urunBilgi.OnayliBitis ? "T" : "F";
                    raGuncelle.UstReceteAyrintiNo = aUstReceteAyrintiNo;
                    raGuncelle.GidecekDoz = urunBilgi.GidecekDoz;
                    raGuncelle.GidecekDozBirim = urunBilgi.GidecekDozBirim;
                    raGuncelle.Girilenambalajmiktari = urunBilgi.Girilenambalajmiktari;
                    raGuncelle.Girilenambalajsaati = urunBilgi.Girilenambalajsaati;
                    raGuncelle.IstemYapilsin = urunBilgi.IstemYapilsin ? "T" : "F";
                    raGuncelle.AmeliyatSonrasiOrder = urunBilgi.AmeliyatSonrasiOrder ? "T" : "F";
                    raGuncelle.DozZamanTur = urunBilgi.DozZamanTur;
                    raGuncelle.DozZamanAraligi = urunBilgi.DozZamanAraligi;
                    // Changes are persisted immediately, so every call costs its own SaveChanges
                    // round trip.
                    _context.SaveChanges();

                    return raGuncelle.Id;
                }
            }

            //yeni order ekle
            var yeniReceteAyrinti = new ReceteAyrinti
            {
                ReceteNo = orderId,
                IlacKodu = urunBilgi.UrunId,
                V1 = urunBilgi.Doz1, //OrderDozu
                V2 = adet, //OrderMiktar
                Turu = (int) ReceteOrder.ACTIVE_ORDER, //Aktif Order   
                LuzumuHalinde = urunBilgi.LuzumuHalinde,
                StoktanUygulanacak = urunBilgi.StoktanUygulanacak,
                ServisStokId = urunBilgi.ServisStokSiraNo,
                Uygulandi = 0,
                Durumu = OrderStatus.OPEN,
                IstemYapildi = urunBilgi.IstemYapilsin
                    ? PharmacyRequestStatus.KAYIT_YAPILDI
                    : PharmacyRequestStatus.KAYIT_YAPILMADI,
                IstemNo = 0,
                Actok = urunBilgi.AcTok,
                KullanimSekli = urunBilgi.KullanimSekli,
                Kutu = urunBilgi.Kutu,
                GunHaftaAy = (urunBilgi.GunHaftaAy * 256) + urunBilgi.Edtzamanadet,
                IstemYapan = _currentUser.UserId,
                DepoNo = urunBilgi.DepoNo,
                OrderTuru = urunBilgi.OrderTuru, //Ekleme turu buna gore belirleniyor
                Aciklama = urunBilgi.Aciklama,
                KayitTarihi = DateTime.Now, //OrderTarih
                SonradanEklenen = urunBilgi.SonradanEklenen,
                BitecegiSure = urunBilgi.BitecegiSure,
                DakikadaGidecekMiktar = urunBilgi.DakikadaGidecekMiktar,
                SerumlaBirlikte = urunBilgi.SerumlaBirlikte ? "T" : "F",
                CvOrder = urunBilgi.CvOrder ? "T" : "F",
                GozBilgisi = urunBilgi.GozBilgisi,
                IslemYapan = _currentUser.UserId,
                OnayliBitis = urunBilgi.OnayliBitis ? "T" : "F",
                UstReceteAyrintiNo = aUstReceteAyrintiNo,
                GidecekDoz = urunBilgi.GidecekDoz,
                GidecekDozBirim = urunBilgi.GidecekDozBirim,
                Girilenambalajmiktari = urunBilgi.Girilenambalajmiktari,
                Girilenambalajsaati = urunBilgi.Girilenambalajsaati,
                IstemYapilsin = urunBilgi.IstemYapilsin ? "T" : "F",
                AmeliyatSonrasiOrder = urunBilgi.AmeliyatSonrasiOrder ? "T" : "F",
                DozZamanTur = urunBilgi.DozZamanTur,
                DozZamanAraligi = urunBilgi.DozZamanAraligi
            };
            // Unlike the update path, a new row always starts with IstemNo 0, takes ServisStokId
            // from urunBilgi and gets KayitTarihi set to the current local time.
            _context.ReceteAyrinti.Add(yeniReceteAyrinti);
            _context.SaveChanges();
            // Id is read after SaveChanges so that a key generated by the store is already filled
            // in on the entity.
            return yeniReceteAyrinti.Id;
        }

        /// <summary>
        /// Builds the dose rows for one prescription detail from param.OrderUrunBilgi.Saat. The
        /// times are reordered, a time is worked out for each entry, and each is passed to
        /// Create2OrderSatirEkle together with a status and a next-day flag. The method returns
        /// true on every path that completes; because param is passed by ref, its SonAyrintiNo
        /// change is visible to the caller.
        /// </summary>
        internal bool OrderUygulamaAyrintilariEkle(ref OrderInsertParam param, int receteAyrintiSirano,
            int? aDozAraligi)
        {
            // The cutoff is the configured next-day hour minus one hour. For example, a
            // SonrakiGunIcinSaat of 08:00 gives 07:00, and any planned time earlier than that is
            // treated as belonging to the following day.
            var sonrakiGunSaati =
                new TimeSpan(param.OrderUrunBilgi.SonrakiGunIcinSaat.Hour - 1,
                    param.OrderUrunBilgi.SonrakiGunIcinSaat.Minute,
                    param.OrderUrunBilgi.SonrakiGunIcinSaat.Second);
            var orderUygulamaSaatleri = new List<OrderUygulamaSaatleri>();

            var enKucukSaatId = -1;
            var kalanIterasyonArasiDakikaSirasi = 24;
            for (var i = 0; i < param.OrderUrunBilgi.Saat.Count; i++)
            {
                var planlanmisSaat = TimeSpan.Parse(param.OrderUrunBilgi.Saat[i]);
                // Times before the cutoff get Sira 24 plus a running sum of their indexes, which
                // sorts them after the same-day times that keep Sira = i. For example,
                // ["06:00","10:00","22:00"] with cutoff 07:00 gets Sira 24, 1 and 2.
                if (sonrakiGunSaati.CompareTo(planlanmisSaat) > 0)
                {
                    kalanIterasyonArasiDakikaSirasi += i;
                    orderUygulamaSaatleri.Add(
                        new OrderUygulamaSaatleri
                        {
                            Saat = param.OrderUrunBilgi.Saat[i],
                            Sira = kalanIterasyonArasiDakikaSirasi
                        });
                }
                else
                {
                    orderUygulamaSaatleri.Add(
                        new OrderUygulamaSaatleri
                        {
                            Saat = param.OrderUrunBilgi.Saat[i],
                            Sira = i
                        });
                }
            }

            // LINQ OrderBy is a stable sort, so entries with equal Sira keep their input order.
            // The example above becomes 10:00, 22:00, 06:00.
            var orderUygulamaSaatleriNew =
                orderUygulamaSaatleri.OrderBy(o => o.Sira)
                    .ToList();

            var adimlama = 0;

            // Saat must contain at least one entry, because indexing [0] on an empty list throws.
            // Every entry must also parse as a TimeSpan.
            var previousOrderTime = TimeSpan.Parse(orderUygulamaSaatleriNew[0].Saat);
            // KayitTarihi must have a value, otherwise .Value throws. Only its date part is
            // combined with the first sorted time here.
            var baseDosingTime = param.KayitTarihi!.Value.Date.Add(previousOrderTime);
            var orderAraligi = 0;
            // The interval is in minutes: with DozZamanTur 1 the given value is treated as hours
            // and multiplied by 60, so 8 becomes 480. Any other type uses the value as given.
            if (aDozAraligi.GetValueOrDefault() > 0)
            {
                //TedaviZamaniTuru
                orderAraligi = param.OrderUrunBilgi.DozZamanTur.GetValueOrDefault() == 1
                    ? 60 * aDozAraligi.GetValueOrDefault()
                    : aDozAraligi.GetValueOrDefault();
            }

            if (orderUygulamaSaatleriNew.Count == 1 && baseDosingTime < param.KayitTarihi)
            {
                //kaydedildiðinde hemen statüde eklensin
                orderAraligi = 1;
            }

            // This resets previousOrderTime to the time of day of baseDosingTime, which is the
            // first sorted time again, now without the date.
            previousOrderTime = new TimeSpan(baseDosingTime.Hour, baseDosingTime.Minute, baseDosingTime.Second);
            foreach (var orderUygulamaSaat in orderUygulamaSaatleriNew)
            {
                var orderDurumSatirEk = OrderStatus.OPEN;
                var gunEkle = 0;

                TimeSpan istenenSaatLocal;
                // Only entries after the first are spaced by interval or parsed from their own
                // text. Only these can get the next-day flag or the OUT_OF_DATE status.
                if (adimlama > 0)
                {
                    if (orderAraligi > 0) //Verilen araliklarla order uydululari ise
                    {
                        // In interval mode each entry's own text is ignored and only its position
                        // counts. The TimeSpan constructor normalises minute overflow, so 08:00
                        // with 480 minutes gives 16:00 at step 1 and 1.00:00 (24 hours) at step 2.
                        istenenSaatLocal = new TimeSpan(previousOrderTime.Hours,
                            previousOrderTime.Minutes + (orderAraligi * adimlama),
                            previousOrderTime.Seconds);
                    }
                    else //Bugin icin plandan kaldiysa +1 gun ilerlet, gunun basi ile sonu icin tekrar planla
                    {
                        // Without an interval, an entry is flagged for the next day if it falls
                        // before the cutoff. Otherwise, when TedaviZamaniGecmis is set, it is
                        // marked OUT_OF_DATE if the current clock time is already past it.
                        istenenSaatLocal = TimeSpan.Parse(orderUygulamaSaat.Saat);
                        if (sonrakiGunSaati.CompareTo(istenenSaatLocal) > 0)
                        {
                            gunEkle = 1;
                        }
                        else if (param.OrderUrunBilgi.TedaviZamaniGecmis)
                        {
                            var orderTime = new TimeSpan(DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
                            if (orderTime.CompareTo(istenenSaatLocal) > 0)
                                orderDurumSatirEk = OrderStatus.OUT_OF_DATE;
                        }

                        istenenSaatLocal = istenenSaatLocal.Add(
                            new TimeSpan(0, 0, param.KayitTarihi!.Value.Second));
                        // The entry time, plus the seconds of KayitTarihi, is truncated to the
                        // whole hour. For example, 14:30 becomes 14:00.
                        istenenSaatLocal =
                            new TimeSpan(istenenSaatLocal.Hours, 0, 0);
                    }
                }
                else
                {
                    // The first entry keeps its exact sorted time, shifted only by the seconds of
                    // KayitTarihi, with status OPEN and no day added.
                    istenenSaatLocal = previousOrderTime.Add(
                        new TimeSpan(0, 0, param.KayitTarihi!.Value.Second));
                }

                adimlama++;
                // enKucukSaatId starts at -1 and is passed by ref on every call, so whatever value
                // the calls leave in it carries over to the next entry.
                Create2OrderSatirEkle(param.ReceteAyrintiId /*OrderAyrintiNo*/,
                    istenenSaatLocal, orderDurumSatirEk, param.ReceteId /*OrderKodu*/,
                    gunEkle /*sonraki*/,
                    ref enKucukSaatId);
            }

            // The value left in enKucukSaatId after the last call, or -1 if no call changed it, is
            // handed back through param.SonAyrintiNo.
            param.SonAyrintiNo = enKucukSaatId;
            return true;
        }
    }
}
