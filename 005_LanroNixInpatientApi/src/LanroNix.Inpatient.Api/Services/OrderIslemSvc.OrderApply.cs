/*
 * Applies one order-application detail by running it through a chain of guard checks, each of
 * which returns early with a failed result. The checks read the database context, program
 * constants and helper methods shared with the rest of the partial class. A passing request takes
 * one of two paths. It either marks the detail and its prescription row completed directly, or
 * adds the service via HizmetEkle inside a database transaction. Helpers taking `ref response`
 * write their own error text into the shared result object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanroNix.AspNetCore.Hbys;
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Api.Model.Dto.Base;
using LanroNix.Inpatient.Api.Model.Dto.Entry;
using LanroNix.Inpatient.Api.Model.Dto.Response;
using LanroNix.Inpatient.Api.Services.Base;
using LanroNix.Inpatient.Api.Services.Contracts;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Inpatient.Ef.Entities.Utils;
using LanroNix.Model.Dto;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;

namespace LanroNix.Inpatient.Api.Services
{
    public partial class OrderIslemSvc : OrderBaseSvc, IOrderIslemSvc
    {
        
        /// <summary>
        /// Every outcome is wrapped in a StatusDto whose only set member is Result. Callers must
        /// read Result.Success and Result.ErrorMsg rather than the wrapper. The checks run in a
        /// fixed order, so a later check never runs once an earlier one rejects.
        /// </summary>
        public async Task<StatusDto<OrderApplyResultDto>> OrderApply(OrderApplyRequestDto entry)
        {
            var response = new OrderApplyResultDto();

            if (entry == null)
            {
                response.ErrorMsg = "Giriş Bilgisi Set Edilmemiş.";
                response.Success = false;
                return new StatusDto<OrderApplyResultDto> { Result = response };
            }

            // The detail is loaded by the requested id, and its stored Id is what the later
            // lookups and the return check use.
            var oDetails = await _context.OrderUygulamaAyrinti.FirstOrDefaultAsync(p => p.Id == entry.DetailId);

            if (oDetails == null)
            {
                response.ErrorMsg = "Order Uygulama Ayrıntı Bulunamadı.";
                response.Success = false;
                return new StatusDto<OrderApplyResultDto> { Result = response };
            }

            // This call is synchronous, unlike the detail query above; a null here means the order
            // data for the detail could not be assembled.
            var lUygulamaBilgisi = OrderUygulamaBilgisiGetir(oDetails.Id);

            if (lUygulamaBilgisi == null)
            {
                response.ErrorMsg = "Order Bilgisi Bulunamadı.";
                response.Success = false;
                return new StatusDto<OrderApplyResultDto> { Result = response };
            }

            // Runs only when the program constant is true. It finds the stay record matching the
            // order's protocol number and patient class, projecting only the exit date.
            if (_pConstantsSvc.GetProgConstBool("TARBUCU_DOSYADA_ORDER_MUDAHALE_ENGELLE"))
            {
                var pt = await _context.YatisPoliklinik.Where(x =>
                    x.ProtokolNo == lUygulamaBilgisi.ProtocolNo &&
                    x.YatPol == lUygulamaBilgisi.PatientClass).Select(s => new
                    {
                        s.CikisTarihi
                    }).FirstOrDefaultAsync();

                if (pt == null)
                {
                    response.ErrorMsg = "Hastaya ait yatiş kayıdı bulunmadı";
                    response.Success = false;
                    return new StatusDto<OrderApplyResultDto> { Result = response };
                }

                // A discharge counts only when the exit date is set and its year is after 2000.
                // For example, an exit date in 1900 lets the application continue.
                if (pt.CikisTarihi != null && pt.CikisTarihi.Value.Year > 2000)
                {
                    response.ErrorMsg = "Taburcu Edilmiş Dosya.";
                    response.Success = false;
                    return new StatusDto<OrderApplyResultDto> { Result = response };
                }
            }

            // A physical application with Status above zero is saved before the applied, timing
            // and status checks. It can therefore be stored even when one of those checks later
            // rejects the request. Status zero is handled inside the transaction, and a negative
            // status reaches neither call.
            if (entry.PhysicalApplication != null && entry.PhysicalApplication.Status > 0)
            {
                var physicalAppResponse =
                    OrderPhysicalApplication(entry.DetailId, entry.PhysicalApplication).Result.Result;

                if (!physicalAppResponse.Success)
                {
                    response.ErrorMsg = physicalAppResponse.Message;
                    response.Success = false;
                    return new StatusDto<OrderApplyResultDto> { Result = response };
                }
            }

            // Already-applied, not-yet-due and destroyed orders are rejected in that order.
            if (lUygulamaBilgisi.IsApplied())
            {
                response.ErrorMsg = "Zaten Uygulanmış.";
                response.Success = false;
                return new StatusDto<OrderApplyResultDto> { Result = response };
            }

            if (!lUygulamaBilgisi.TedaviZamaniGecerli)
            {
                response.ErrorMsg = "Tedavi Zamanı Gelmedi.";
                response.Success = false;
                return new StatusDto<OrderApplyResultDto> { Result = response };
            }

            if (lUygulamaBilgisi.UygulamaDurumu == Ef.Entities.Enums.OrderStatus.Imha)
            {
                response.ErrorMsg = "İmha Edilmiş.";
                response.Success = false;
                return new StatusDto<OrderApplyResultDto> { Result = response };
            }

            // Products listed in SeriNoZorunluCovidIlaclar that are applied from stock need the
            // pharmacist approval check, which fills in the error text itself.
            if (InpatientUtil.SeriNoZorunluCovidIlaclar.Contains(lUygulamaBilgisi.BarkodNo) &&
                lUygulamaBilgisi.StoktanUygulanacak)
            {
                if (!PandemiIlacStoktanUygulamaEczaciOnayKontrolu(ref response, lUygulamaBilgisi.OrderDetailId,
                        lUygulamaBilgisi.UrunAdi))
                    return new StatusDto<OrderApplyResultDto> { Result = response };
            }

            // This block rejects drug-type orders when the constant is on, the item is neither
            // from stock nor reserved, and the request state is None or Requested. A null state is
            // coalesced to 0 before the membership test.
            var istemSonucKumesi = new[]
                { PharmacyRequestStatus.None, PharmacyRequestStatus.Requested };
            if (OrderIlacTuruKumesi.Contains(lUygulamaBilgisi.OrderTuru)
                && _pConstantsSvc.GetProgConstBool("ORDER_ISTEM_YAPILMADAN_UYGULAMA_YAPILAMASIN")
                && !lUygulamaBilgisi.StoktanUygulanacak && !lUygulamaBilgisi.Rezerveli &&
                istemSonucKumesi.Contains(lUygulamaBilgisi.OrderAyrintiIstemDurum ?? 0))
            {
                // The message tells apart a request never made from one made but not yet
                // fulfilled.
                if (lUygulamaBilgisi.OrderAyrintiIstemDurum == PharmacyRequestStatus.None)
                    response.ErrorMsg = "İstem Yapmadan Uygulama Yapamazsınız...";
                else if (lUygulamaBilgisi.OrderAyrintiIstemDurum == PharmacyRequestStatus.Requested)
                    response.ErrorMsg = "İstem Karşılanmadan Uygulama Yapamazsınız...";
                return new StatusDto<OrderApplyResultDto> { Result = response };
            }

            // The detail id is cast to decimal for the stopped-treatment lookup.
            if (TedaviDahaOncedenBitirilmis((decimal)entry.DetailId))
            {
                response.ErrorMsg = "Tedavi Stoplanmış.İşleminiz İptal Edildi.";
                response.Success = false;
                return new StatusDto<OrderApplyResultDto> { Result = response };
            }

            // This helper returns true when processing must stop, the opposite polarity of the
            // helpers on either side of it.
            if (OrderGeriIadeEczKabulGormusmu(ref response, oDetails.Id))
                return new StatusDto<OrderApplyResultDto> { Result = response };

            if (!OrderUygulanabilirMi(ref response, lUygulamaBilgisi))
                return new StatusDto<OrderApplyResultDto> { Result = response };

            if (_pConstantsSvc.GetProgConstBool("ECZANADEN_KARSILANAN_ISTEM_SERVISE_GELDI_ONAYI_VERILSIN"))
            {
                // A null or zero request number skips the arrived-at-service confirmation even
                // when the constant is on.
                if (lUygulamaBilgisi.IstemNo.GetValueOrDefault() > 0)
                {
                    if (!IstemUrunleriServiseGeldiOnayi(lUygulamaBilgisi.IstemNo.GetValueOrDefault()))
                    {
                        response.ErrorMsg =
                            "İstem Ürünleri Servise Geldi Onayı Verilmemiş.İstem onayı Veriniz.";
                        response.Success = false;
                        return new StatusDto<OrderApplyResultDto> { Result = response };
                    }
                }
            }

            // The helper receives the caller's delay note and decides whether a late application
            // may proceed.
            if (!GecUygulamaNotuKontroluTamam(ref response, lUygulamaBilgisi, entry.DelayNote))
                return new StatusDto<OrderApplyResultDto> { Result = response };

            // When OrderOnayliBitis is set and no reserved stock exists, the order is completed
            // without adding a service and outside any transaction. Each SaveChanges call commits
            // on its own.
            if (lUygulamaBilgisi.OrderOnayliBitis && !RezerveStokMevcut((decimal) lUygulamaBilgisi.OrderDetailId))
            {
                // This second lookup uses OrderUygulamaSiraNo, not the requested detail id.
                var oDetails2 = _context.OrderUygulamaAyrinti.FirstOrDefault(p=>p.Id==lUygulamaBilgisi.OrderUygulamaSiraNo);
                if (oDetails2 == null)
                {
                    response.ErrorMsg = "Order Uygulama Ayrıntı Bulunamadı.";
                    response.Success = false;
                    return new StatusDto<OrderApplyResultDto> { Result = response };
                }

                oDetails2.UygulamaSaati = DateTime.Now;
                oDetails2.UygulayanId = _currentUser.UserId;
                oDetails2.Durumu = Ef.Entities.Enums.OrderStatus.Tamamlandi;
                _context.SaveChanges();


                // The prescription row's applied count rises by one while below V1 and is marked
                // completed on reaching it. For example, with V1 = 3 and Uygulandi = 2, the count
                // becomes 3 and the row is completed. Success is set only when this row exists.
                var recete = _context.ReceteAyrinti.FirstOrDefault(p => p.Id == lUygulamaBilgisi.OrderDetailId);
                
                if (recete != null)
                {   
                    if (recete.Uygulandi < recete.V1)
                        recete.Uygulandi++;
                    if (recete.Uygulandi == recete.V1)
                        recete.Durumu = Ef.Entities.Enums.OrderStatus.Tamamlandi;
                    _context.SaveChanges();
                    response.Success = true;
                }

                return new StatusDto<OrderApplyResultDto> { Result = response };
            }

            // The transaction groups the service addition, the sequence-number update and a
            // status-zero physical application so they commit or roll back together.
            using var kTransaction = _context.Database.BeginTransaction();


            try
            {
                // HizmetEkle reports its outcome through YuklenenSirano and ErrorMsg rather than
                // by throwing.
                var kStok = HizmetEkle(lUygulamaBilgisi, entry);

                if (kStok.YuklenenSirano > 0)
                {
                    SetOrderYuklenenSirano(lUygulamaBilgisi, kStok.YuklenenSirano);
                }

                // Success depends only on a positive sequence number, and HizmetEkle's message is
                // copied even when it succeeds.
                response.Success = kStok.YuklenenSirano > 0;
                response.ErrorMsg = kStok.ErrorMsg;

                // The status-zero physical application runs after the charge, and its result is
                // discarded, so it cannot change Success.
                if (entry.PhysicalApplication != null &&
                    entry.PhysicalApplication.Status == 0)
                {
                    _ = await OrderPhysicalApplication(entry.DetailId, entry.PhysicalApplication);
                }

                // Commit or rollback is decided after the physical application, so a failed charge
                // also undoes that record.
                if (response.Success)
                {
                    kTransaction.Commit();
                }
                else
                {
                    kTransaction.Rollback();
                }

                return new StatusDto<OrderApplyResultDto> { Result = response };
            }
            catch (Exception ex)
            {
                // Any exception in the block rolls back every change made in the transaction and
                // returns its message with a prefix.
                kTransaction.Rollback();
                response.ErrorMsg = "Hata :" + ex.Message;
                response.Success = false;
                return new StatusDto<OrderApplyResultDto> { Result = response };
            }
        }


    }
}
