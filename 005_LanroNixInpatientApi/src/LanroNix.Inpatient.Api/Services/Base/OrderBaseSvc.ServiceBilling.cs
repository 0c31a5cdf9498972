/*
 * Applies one order application detail to billing or stock, and keeps the detail, its prescription
 * line and its movement records in step. HizmetEkle branches on the order type. Brought-in food is
 * only marked loaded. Service orders become a loaded row through YuklenenSatirEkle, using a doctor
 * from GetKullaniciDoktorSiraNo and a time from HizmetEkleIslemTarihiGetir. Drug-type orders go
 * through a stock exit. SetOrderYuklenenSirano records a loaded row number, or its reset, on the
 * detail and the prescription line, and OrderHareketIptalOnkayit cancels movements for a visit by
 * calling OrderHareketIptal once per detail.
 */
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Api.Model.Dto.Base;
using LanroNix.Inpatient.Ef;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Inpatient.Ef.Entities.Utils;
using Microsoft.EntityFrameworkCore;

namespace LanroNix.Inpatient.Api.Services.Base
{
    public abstract partial class OrderBaseSvc : Disposable
    {
        #region --Private Metotlar--
        /// <summary>
        /// Maps a user id to a doctor record id by matching the user's TcKimlikNo against
        /// DoktorBilgileri; it returns 0 when no user or doctor row matches.
        /// </summary>
        internal int GetKullaniciDoktorSiraNo(decimal aKullanici)
        {
            // A zero user id is replaced by 5 before the lookup, so HizmetEkle, which passes 0 for
            // a null UrunEkleyen, resolves against user 5.
            if (aKullanici == 0)
                aKullanici = 5;

            var kullanici = (from ku in _context.Kullanicilar
                             join db in _context.DoktorBilgileri on ku.TcKimlikNo equals db.TcKimlikNo
                             where ku.Id == aKullanici
                             select db.Id).FirstOrDefault();

            return kullanici != 0 ? kullanici : 0;
        }

        internal OrderStokIslemeCevap HizmetEkle(OrderUygulamaBilgisi orderUygulamaBilgisi, Model.Dto.Entry.OrderApplyRequestDto giris)
        {
            #region -- Cevap Nesnesi--
            // An order type that matches no branch gets this fresh response back unchanged.
            var cevap = new OrderStokIslemeCevap();
            #endregion

            // Brought-in food skips stock handling only while OrderDisardanUrunStokKontrolAktif is
            // off; the detail is marked Yuklendi and a positive YuklenenSirano is returned, which
            // SetOrderYuklenenSirano stores as 0 for these two types.
            if (!OrderDisardanUrunStokKontrolAktif && (orderUygulamaBilgisi.OrderTuru == OrderType.YemekDisindanGetirilen || orderUygulamaBilgisi.OrderTuru == OrderType.YemekYakiniTarafindanGetirilen))
            {
                OrderAyrintiDurumAyarla(new Model.Dto.Entry.SetStatusEntry { OrderStatus = OrderStatus.Yuklendi, ApplicationDetailid = orderUygulamaBilgisi.OrderUygulamaSiraNo, ByApplication = true });
                cevap.Success = true;
                cevap.YuklenenSirano = 1;
            }
            else if (orderUygulamaBilgisi.OrderTuru == OrderType.Hizmet)
            {
                // The adding user's doctor id is preferred; if it resolves to 0, the ordering
                // doctor's id is used, and that becomes 0 when null.
                var ekleyenDoktorSiraNo = GetKullaniciDoktorSiraNo(orderUygulamaBilgisi.UrunEkleyen ?? 0);
                ekleyenDoktorSiraNo = ekleyenDoktorSiraNo == 0 ? orderUygulamaBilgisi.OrderedById.GetValueOrDefault() : ekleyenDoktorSiraNo;

                // The quantity is OrderAdet divided by 20, so an OrderAdet of 40 passes 2.
                cevap = YuklenenSatirEkle(
                    onkayitSirano: orderUygulamaBilgisi.VisitId.GetValueOrDefault(),
                    tetkikKodu: orderUygulamaBilgisi.UrunSirano.GetValueOrDefault(),
                    adet: orderUygulamaBilgisi.OrderAdet / 20,
                    islemTarihi: HizmetEkleIslemTarihiGetir(orderUygulamaBilgisi, giris.ApplyTime),
                    eczGirisSirano: 0.0m,
                    ekleyenDoktorSiraNo,
                    YuklenenHizmetTuru.OrderDanGetirilenSarfMalzeme, 0);
            }
            else if (OrderIlacTuruKumesi.Contains(orderUygulamaBilgisi.OrderTuru))
            {
                // ApplyTime is overwritten on the request before the stock exit, so
                // OrderUygulayarakStokCikisiYap sees the planned date combined with the applied
                // clock time.
                giris.ApplyTime = HizmetEkleIslemTarihiGetir(orderUygulamaBilgisi, giris.ApplyTime);

                cevap = OrderUygulayarakStokCikisiYap(orderUygulamaBilgisi, giris);

                // After a successful stock exit, each detail row of this application gets the
                // detail's stock code. On failure, a message set by the stock exit is kept,
                // otherwise a default one is used.
                if (cevap.StokIslendi)
                {
                    var ayrintilar = _context.OrderUygulamaAyrinti.Where(p => p.Id == orderUygulamaBilgisi.OrderUygulamaSiraNo).ToList();
                    foreach (var stokAyrintisi in ayrintilar)
                    {
                        stokAyrintisi.StokKodu = orderUygulamaBilgisi.OrderAyrintiStokKodu;
                        _context.SaveChanges();
                    }
                }
                else
                {
                    cevap.Success = false;
                    cevap.ErrorMsg = cevap.ErrorMsg ?? "Stokta Kayıtlı Ürün Bulunamadı.";
                }
            }

            return cevap;
        }

        /// <summary>
        /// Takes the date of the planned time and the clock time of saat: a plan at 10:00 on day A
        /// with saat 14:30 on day B gives 14:30 on day A. A saat at DateTime.MinValue returns the
        /// planned time as is, and a null plan counts as DateTime.MinValue.
        /// </summary>
        internal DateTime HizmetEkleIslemTarihiGetir(OrderUygulamaBilgisi orderUygulamaBilgisi, DateTime saat)
        {
            var islemTarihi = orderUygulamaBilgisi.OrderUygulamaPlanlamaSaati ?? DateTime.MinValue;

            if (saat <= DateTime.MinValue)
                return islemTarihi;

            islemTarihi = islemTarihi.Date + saat.TimeOfDay;
            return islemTarihi;
        }

        internal void SetOrderYuklenenSirano(OrderUygulamaBilgisi uygulamaBilgisi, int orderYuklenenSirano)
        {
            // -1 leaves everything untouched. Positive values mark the detail loaded, while 0 or
            // other negatives reset it to waiting with no applier or time.
            if (orderYuklenenSirano == -1)
                return;

            var ayrinti = _context.OrderUygulamaAyrinti.Where(p => p.Id == uygulamaBilgisi.OrderUygulamaSiraNo).FirstOrDefault();
            if (ayrinti == null)
                return;

            if (orderYuklenenSirano > 0)
            {
                if (uygulamaBilgisi.OrderTuru == OrderType.YemekDisindanGetirilen || uygulamaBilgisi.OrderTuru == OrderType.YemekYakiniTarafindanGetirilen)
                    ayrinti.YuklenenSiraNo = 0;
                else
                    ayrinti.YuklenenSiraNo = orderYuklenenSirano;

                ayrinti.UygulamaSaati = DateTime.Now;
                ayrinti.UygulayanId = _currentUser.UserId;
                ayrinti.Durumu = OrderStatus.Yuklendi;
                _context.SaveChanges();
            }
            else
            {
                ayrinti.YuklenenSiraNo = orderYuklenenSirano;
                ayrinti.UygulamaSaati = null;
                ayrinti.UygulayanId = null;
                ayrinti.Durumu = OrderStatus.YuklemeBekliyor;
                _context.SaveChanges();
            }

            // The prescription line turns loaded only when Uygulandi equals V1, and goes back to
            // waiting only when Uygulandi is below V1; otherwise its status stays.
            var recete = _context.ReceteAyrinti.Where(p => p.Id == uygulamaBilgisi.OrderDetailId).FirstOrDefault();
            if (recete != null)
            {
                if (orderYuklenenSirano > 0)
                {
                    if (recete.Uygulandi == recete.V1)
                    {
                        recete.Durumu = OrderStatus.Yuklendi;
                    }
                }
                else
                {
                    if (recete.Uygulandi < recete.V1)
                    {
                        recete.Durumu = OrderStatus.YuklemeBekliyor;
                    }
                }
                _context.SaveChanges();
            }
        }

        /// <summary>
        /// Cancels only the newest movement of the given type for the detail, ordered by
        /// IslemTarihi, by stamping the canceller and the time; the row is kept. With no match, an
        /// error response is returned.
        /// </summary>
        internal OrderBaseResponseDto OrderHareketIptal(OrderApplicationMovementDto giris)
        {
            var hareket = _context.OrderUygulamaHareket
                .Where(p => p.OrderUygulamaNo == giris.OrderUygulamaAyrintiSirano && p.Tur == giris.HareketTuru)
                .OrderByDescending(p => p.IslemTarihi)
                .FirstOrDefault();

            if (hareket == null)
            {
                return new OrderBaseResponseDto { ErrorMsg = "Hareket Bulunamadı." };
            }

            hareket.IptalEden = _currentUser.UserId;
            hareket.IptalTarihi = DateTime.Now;
            _context.SaveChanges();

            return new OrderBaseResponseDto { Success = true };
        }

        internal OrderBaseResponseDto OrderHareketIptalOnkayit(OhIptalOnkayitGiris giris)
        {
            var cevap = new OrderBaseResponseDto();
            // Collects the ids of details on the visit's prescriptions that are planned at or
            // after giris.Tarih and were not cancelled from the prescription.
            var ayrintilar = _context.Recete.Join(_context.OrderUygulamaAyrinti, r => r.Id, a => a.ReceteNo, (r, a) => new { r, a })
                .Where(h => h.r.KayitSiraNo == giris.OnkayitSirano && h.a.PlanlamaSaati >= giris.Tarih && h.a.Durumu != OrderStatus.RecetedenIptalEdildi)
                .Select(h => h.a.Id).ToList();

            foreach (var ayrinti in ayrintilar)
            {
                // Success turns true as soon as one cancellation succeeds and stays true. With no
                // details, the response stays as constructed.
                cevap.Success = OrderHareketIptal(new OrderApplicationMovementDto
                {
                    HareketTuru = giris.HareketTuru,
                    OrderUygulamaAyrintiSirano = ayrinti
                }).Success || cevap.Success;
            }

            return cevap;
        }
        #endregion
    }
}
