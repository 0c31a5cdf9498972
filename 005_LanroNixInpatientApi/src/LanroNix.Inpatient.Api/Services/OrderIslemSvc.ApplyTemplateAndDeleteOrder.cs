/*
 * Two order operations on the inpatient order service. OrderSablonUygula applies a saved template
 * to a visit's order (reçete). It checks that the template exists, creates the order if none is
 * found, and checks that the visit may take orders. It then runs each top-level template item and
 * its child items through the dose check, and adds each passing group through AddDose. DeleteOrder
 * runs a chain of guards: the order exists, it is not a TPN order, the visit may take orders, and
 * the past-order check passes. It returns the first failure or a success result. Both methods
 * report problems inside the returned DTO rather than by throwing.
 */
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Api.Model.Dto.Base;
using LanroNix.Inpatient.Api.Model.Dto.Entry;
using LanroNix.Inpatient.Api.Services.Base;
using LanroNix.Inpatient.Api.Services.Contracts;
using LanroNix.Inpatient.Ef;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Model.Dto;
using LanroNix.Utils;
using Microsoft.EntityFrameworkCore;

namespace LanroNix.Inpatient.Api.Services
{
    public partial class OrderIslemSvc : OrderBaseSvc, IOrderIslemSvc
    {
        public async Task<StatusDto<StatusDto>> OrderSablonUygula(ApplyTemplateEntry entry)
        {
            StatusDto<StatusDto> result = new();
            // Only existence matters here, so AnyAsync is used instead of loading the template
            // row.
            var template = await _context.OrderSablon.AnyAsync(x => x.Id == entry.TemplateId);
            if (!template)
            {
                result.Result = new()
                {
                    IsSuccess = false,
                    Msg = "Şablon id bulunamadı."
                };
                return result;
            }

            // Only KayitTarihi is projected, because the order's registration time is all that is
            // needed later, for SonrakiGunIcinSaat.
            var isOrder = await _context.Recete.Where(x => x.Id == entry.OrderId)
                .Select(s => new { s.KayitTarihi}).FirstOrDefaultAsync();
            if(isOrder is null)
            {
                // This overwrites entry.OrderId on the caller's object. Every later step,
                // including AddDose, therefore uses the order that was created here. The order is
                // read again right after, so a failed creation is caught.
                entry.OrderId = ReceteOtoKayit(entry.VisitId);
                
                isOrder = await _context.Recete.Where(x => x.Id == entry.OrderId)
                .Select(s => new { s.KayitTarihi }).FirstOrDefaultAsync();

                if (isOrder is null)
                {
                    result.Result = new()
                    {
                        IsSuccess = false,
                        Msg = "Reçete id oluşturulamadı."
                    };
                    return result;
                }
            }

            // This runs after the order may already have been created above. A visit that fails
            // this check can therefore still be left with a new order.
            var orderEkleyebilir = OrderEkleyebilir(entry.VisitId);
            if (!orderEkleyebilir.Success)
            {
                result.Result = new()
                {
                    IsSuccess = false,
                    Msg = orderEkleyebilir.ErrorMsg
                };
                return result;
            }

            var uygulanacakOrderler = new List<UygulanacakOrderler>();
            // TemplateDetailList is async. Its task is waited on synchronously through .Result
            // here, and the inner .Result holds the detail list.
            var templateDetailList = TemplateDetailList(entry.TemplateId).Result.Result;

            // Items with no SablonDetayUstId are the top-level orders. Items whose
            // SablonDetayUstId equals a parent's SablonDetayId are given with that parent
            // (birlikte).
            var orderOrderlar = templateDetailList.Where(x => !x.SablonDetayUstId.HasValue).ToList();

            string _errorMsg = "";

            foreach (var urun in orderOrderlar)
            {
                var uygun = urun;

                // KonturolOrderDoz takes the item by ref, so it may replace or change it. It also
                // appends its own messages to _errorMsg, and those later make IsSuccess false even
                // if every AddDose succeeds.
                bool status = KonturolOrderDoz(ref uygun, ref _errorMsg, entry.VisitId);
                var birlikteUygulanacaklar = templateDetailList.Where(x => x.SablonDetayUstId == urun.SablonDetayId).ToList();

                // A parent that fails the dose check is dropped together with all of its children.
                // A child that fails is dropped on its own, and its parent is kept.
                if (status)
                {
                    var birlikte = new List<OrderUrunBilgi>();

                    foreach (var birlikteUrun in birlikteUygulanacaklar)
                    {
                        var birlitekeEkle = birlikteUrun;

                        bool statusBirlikte = KonturolOrderDoz(ref birlitekeEkle, ref _errorMsg, entry.VisitId);
                        if (statusBirlikte)
                        {
                            birlikte.Add(birlitekeEkle);
                        }
                    }

                    uygulanacakOrderler.Add(new()
                    {
                        UrunBilgi = uygun,
                        BirlikteUrunBilgi = birlikte
                    });
                }
            }

            var saatZaman = new TimeSpan(isOrder.KayitTarihi.GetValueOrDefault().Hour, isOrder.KayitTarihi.GetValueOrDefault().Minute, isOrder.KayitTarihi.GetValueOrDefault().Second);
            var yarin = DateTime.Today.Add(saatZaman);

            foreach (var instance in uygulanacakOrderler)
            {
                // Items with OnayliBitis set ask GetIlkUygulamaKontrol whether a request should be
                // made. All other items always get IstemYapilsin = true.
                if (instance.UrunBilgi.OnayliBitis)
                {
                    instance.UrunBilgi.IstemYapilsin = GetIlkUygulamaKontrol(instance.UrunBilgi.UrunId, entry.VisitId);
                }
                else
                {
                    instance.UrunBilgi.IstemYapilsin = true;
                }
                // The next-day time is taken from the order's registration time. When that time is
                // null, today at midnight is used.
                instance.UrunBilgi.SonrakiGunIcinSaat = isOrder.KayitTarihi ?? DateTime.Today;

                var doz = await AddDose(new()
                {
                    OrderUrunBilgi = instance.UrunBilgi,
                    OrderId = entry.OrderId,
                    BirlikteOrderUrunBilgi = instance.BirlikteUrunBilgi,
                    VisitId = entry.VisitId
                });
                // A failed AddDose does not stop the loop. Its message is appended with a leading
                // dash and HTML line breaks, so all failures end up in one string.
                if (!doz.Result.Success)
                    _errorMsg += "-" + doz.Result.ErrorMsg + " <br><br>";
            }
            // Success means no message was collected at all, either from the dose checks or from
            // AddDose. For example, one skipped child item is enough to return IsSuccess false
            // while the other groups were still added.
            result.Result = new()
            {
                IsSuccess = string.IsNullOrWhiteSpace(_errorMsg),
                Msg = _errorMsg
            };
            return result;
        }

        public async Task<StatusDto<OrderBaseResponseDto>> DeleteOrder(decimal orderId)
        {
            var result = new OrderBaseResponseDto();
            var rec = await _context.Recete.Where(x => x.Id == orderId)
                                    .Select(s => new { s.KayitSiraNo}).FirstOrDefaultAsync();
            if(rec is null)
            {
                result.ErrorMsg = "Reçete id bulunamadı";
                result.Success = false;
               return new() { Result = result };
            }

            if (TpnOrder(orderId))
            {
                result.ErrorMsg = "TPN Order üzerinde işlem yapamazsınız.";
                result.Success = false;
                return new() { Result = result };
            }

            // The order's KayitSiraNo is passed to OrderEkleyebilir in the place where
            // OrderSablonUygula passes VisitId. A null KayitSiraNo becomes 0.
            result = OrderEkleyebilir(rec.KayitSiraNo.GetValueOrDefault());
            if (!result.Success)
            {
                return new() { Result = result };
            }

            // result is replaced by the object that GecmisOrderKontrolIslem returns. Whatever that
            // call set on it is what the caller receives.
            result = GecmisOrderKontrolIslem(orderId);
            if (!result.Success)
            {
               return new() { Result = result };
            }

            result.Success = true;
            return new() { Result = result };
        }
    }
}
