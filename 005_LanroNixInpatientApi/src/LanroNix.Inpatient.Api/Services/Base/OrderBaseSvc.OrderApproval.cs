/*
 * Holds three helpers of the order service, all sharing the EF context `_context`. One reports
 * whether the newest prescription line for a product in a registration is marked finished. One
 * copies the application schedule rows of a source order detail onto a target order detail. One
 * records a pending doctor approval for an order. Both writers call SaveChanges themselves, so
 * each new row is saved at once rather than batched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Inpatient.Api.Model.Dto.Base;
using LanroNix.Inpatient.Api.Model.Dto.Entry;
using LanroNix.Inpatient.Api.Services.Contracts;
using LanroNix.Inpatient.Ef;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Inpatient.Ef.Entities.Utils;

namespace LanroNix.Inpatient.Api.Services.Base
{
    public abstract partial class OrderBaseSvc : Disposable
    {
        /// <summary>
        /// Joins Recete with its ReceteAyrinti lines, keeps the line for this registration and drug
        /// code from the Recete with the highest Id, and returns true only when its Bitti is "T";
        /// no matching line counts as "F", giving false.
        /// </summary>
        internal bool IlacBitti(decimal aUrunSiraNo, decimal aOnkayitSiraNo)
        {
            var ilac = _context.Recete
                .Join(_context.ReceteAyrinti,
                    r => r.Id,
                    ra => ra.ReceteNo,
                    (r, ra) => new
                    {
                        r, ra
                    })
                .Where(h =>
                    h.r.KayitSiraNo == aOnkayitSiraNo &&
                    h.ra.IlacKodu == aUrunSiraNo)
                .OrderByDescending(h => h.r.Id)
                .Select(h => h.ra)
                .FirstOrDefault();

            return (ilac?.Bitti ?? "F") == "T";
        }

        internal bool OrderUygulamaKopyala<TOrder, TGiris>(TGiris giris, TOrder order,
            OrderNakilBilgisi orderNakilBilgisi,
            int hedefOrderAyrintiSirano, int hedefOrderSirano, ref int sonAyrintiNo)
            where TOrder : BaseorderDto
            where TGiris : OrderDuplicateEntry
        {
            var result = false;

            // The target prescription's KayitTarihi falls back to DateTime.Now when no row is
            // found or the date is null.
            var receteTarih = _context.Recete.Where(p => p.Id == hedefOrderSirano).Select(p => p.KayitTarihi).ToList()
                .FirstOrDefault() ?? DateTime.Now;

            var receteTarihi = receteTarih.Date;

            var applicationsFrom = _context.OrderUygulamaAyrinti
                .Where(p => p.OrderHizmetId == order.OrderDetailId)
                .ToList();

            decimal lReceteNo = 0;
            var firstApplication = applicationsFrom.FirstOrDefault();
            if (firstApplication != null)
            {
                lReceteNo = firstApplication.ReceteNo ?? 0;
            }

            // The source date comes from the first copied row's ReceteNo (0 when it is null or
            // there are no rows), again falling back to DateTime.Now.
            var fReceteTarih = _context.Recete.Where(p => p.Id == lReceteNo).Select(p => p.KayitTarihi).ToList()
                .FirstOrDefault() ?? DateTime.Now;

            foreach (var applicationFrom in applicationsFrom)
            {
                var yuklenenSiraNo = 0;
                var durumu = OrderStatus.AwaitingResult;
                var stokKodu = 0;
                DateTime? uygulamaTarihi = null;
                decimal? applicationResponsible = null;

                // Only doctor-order duplicates carry over the upload number, applier, status,
                // application time and transfer stock code; other types get fresh AwaitingResult
                // rows with stock code 0.
                if (giris.OrderDuplicateType == OrderDuplicateType.DoctorOrderDuplicate)
                {
                    yuklenenSiraNo = applicationFrom.YuklenenSiraNo.GetValueOrDefault();
                    // Uygulamayı yapan
                    if ((applicationFrom.UygulayanId ?? 0) > 0)
                    {
                        applicationResponsible = applicationFrom.UygulayanId;
                    }

                    // Plans scheduled before the transfer date are marked NotApplied instead of
                    // keeping their source status.
                    durumu = applicationFrom.PlanlamaSaati < orderNakilBilgisi.OrderTransferTarihi
                        ? OrderStatus.NotApplied
                        : applicationFrom.Durumu.GetValueOrDefault();
                    uygulamaTarihi = applicationFrom.UygulamaSaati;
                    stokKodu = (int)orderNakilBilgisi.OrderTransferStokKodu;
                }

                var applicationDate = receteTarihi;
                // Keeps the plan's time of day but moves it onto the target date, one day later
                // when the plan falls after the source prescription's day; e.g. source 5th 10:00,
                // plan 6th 02:00, target 9th gives 10th 02:00, while a plan on the 5th at 14:00
                // gives 9th 14:00. A null PlanlamaSaati throws here.
                if (fReceteTarih < applicationFrom.PlanlamaSaati.Value.Date)
                {
                    applicationDate = receteTarihi.AddDays(1);
                }

                var yeniUygulama = new OrderUygulamaAyrinti
                {
                    YuklenenSiraNo = yuklenenSiraNo,
                    OrderHizmetId = hedefOrderAyrintiSirano,
                    UygulamaSaati = uygulamaTarihi,
                    PlanlamaSaati = applicationDate + applicationFrom.PlanlamaSaati.Value.TimeOfDay,
                    UygulayanId = applicationResponsible,
                    Durumu = durumu,
                    ReceteNo = hedefOrderSirano,
                    StokKodu = stokKodu
                };

                _context.OrderUygulamaAyrinti.Add(yeniUygulama);
                // Saving per row assigns each Id, so sonAyrintiNo ends as the last copied row's
                // Id; with no source rows it is left unchanged and the method returns false.
                _context.SaveChanges();

                sonAyrintiNo = yeniUygulama.Id;
                result = true;
            }

            return result;
        }

        internal bool OrderOnayEkle<TOrder>(TOrder order) where TOrder : BaseorderDto
        {
            // With the program constant off, no approval row is written and false is returned.
            if (!_pConstantsSvc.GetProgConstBool("ORDER_DR_ONAYI_OLMADAN_ISTEM_YAPAMASIN"))
            {
                #pragma warning disable SS110
                return false;
                #pragma warning restore SS110
            }

            var onayEkleDr = new DoktorBekleyenOnaylar
            {
                Turu = DoktorOnayTuru.OrderOnay,
                KaynakId = order.OrderId,
                DoktorKodu = order.OrderedById,
                GondermeTarihi = DateTime.Now,
                Gonderen = _currentUser.UserId,
                GonderenOturumKodu = _currentUser.Sid,
                GonderenOnkayitId = order.VisitId
            };

            // When a doctor record with a registration number matches KullaniciTc, the request is
            // accepted at creation by the same user and session.
            if (_context.DoktorBilgileri.Any(p => p.DoktorTescilNo != null && p.TcKimlikNo == KullaniciTc))
            {
                onayEkleDr.KabulEden = _currentUser.UserId;
                onayEkleDr.KabulEdenOturumKodu = _currentUser.Sid;
                onayEkleDr.KabulTarihi = DateTime.Now;
                onayEkleDr.KabulEdenOnkayitId = order.VisitId;
            }

            _context.DoktorBekleyenOnaylar.Add(onayEkleDr);
            _context.SaveChanges();

            return true;
        }
    }
}
