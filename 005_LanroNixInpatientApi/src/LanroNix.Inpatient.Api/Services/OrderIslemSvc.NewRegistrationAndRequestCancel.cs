/*
 * Adds an order header for a visit and cancels a bulk pharmacy request. OrderNewRegistration first
 * runs OrderEkleyebilir. For inpatient visits it also runs the inpatient checks through
 * OrderBilgisiKontrol. It then inserts a Recete header built from the visit's Onkayit row and
 * returns the new Id. OrderRequestCancel refuses requests whose header or detail lines have moved
 * past Wait. Otherwise it deletes the detail rows, then the TopluIstem header, and unlinks the
 * ReceteAyrinti lines that pointed at it. Both methods return a StatusDto whose Result carries the
 * Success flag.
 */
#region Using
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanroNix.Inpatient.Api.Model.Dto.Base;
using LanroNix.Inpatient.Api.Model.Dto.Entry;
using LanroNix.Inpatient.Api.Services.Base;
using LanroNix.Inpatient.Api.Services.Contracts;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Model.Dto;
using Microsoft.EntityFrameworkCore;
using LanroNix.Inpatient.Api.Model.Dto.Response;

#endregion

namespace LanroNix.Inpatient.Api.Services
{
    public partial class OrderIslemSvc : OrderBaseSvc, IOrderIslemSvc
    {
        /// <summary>
        /// Order Kaydı Oluşturur
        /// </summary>
        public async Task<StatusDto<OrderBaseResponseDto>> OrderNewRegistration(OrderNewRegistrationEntry entry)
        {
            // The model returned here is reused as the final result, so a failure returns before
            // any visit data is read.
            var model = OrderEkleyebilir(entry.VisitId);

            if (!model.Success)
            {
                var status = new StatusDto<OrderBaseResponseDto>() { Result = model };
                return status;
            }

            // Projects only the visit fields needed by the checks and the new header, matched by
            // visit Id.
            var data = await _context.Onkayit.Where(x => x.Id == entry.VisitId).Select(s => new
            {
                s.YatPol,
                s.PolSerAlt,
                s.YProtokolNo,
                s.ProtokolNo,
                s.KimlikId,
                s.Doktor,
                s.PolSer
            }).FirstOrDefaultAsync();

            // Only visits marked "Y" get the four extra inpatient checks, run against the visit's
            // sub-department and the current time.
            if (data.YatPol == "Y")
            {
                var yatisOrderTurleri = new List<OrderKontrolSonuc>()
                {
                    OrderKontrolSonuc.YatisPolTuruKontrolu,
                    OrderKontrolSonuc.YatisIslemTarihiDogrulamasi,
                    OrderKontrolSonuc.YatisSureKontrolu,
                    OrderKontrolSonuc.YatisSonAramaKontrolu
                };

                var inputData = new BaseorderDto
                {
                    VisitId = entry.VisitId,
                    SubDepartmentId = data.PolSerAlt
                };
                // The model is passed by ref, so the checks may change it; its Success is tested
                // again right after.
                OrderBilgisiKontrol(ref model, yatisOrderTurleri, inputData, DateTime.Now);
            }

            if (!model.Success)
            {
                var status = new StatusDto<OrderBaseResponseDto>() { Result = model };
                return status;
            }

            // The protocol number depends on visit type: "Y" takes YProtokolNo, any other value
            // takes ProtokolNo. The current user is recorded as requester, and both type ids are
            // zero.
            Recete newOrderMaster = new Recete()
            {
                ReceteTuruId = 0,
                ReceteTuruAltId = 0,
                YatPol = data.YatPol,
                ProtokolNo = data.YatPol == "Y" ? data.YProtokolNo : data.ProtokolNo,
                KimlikId = data.KimlikId,
                KayitSiraNo = entry.VisitId,
                IstemYapanId = _currentUser.UserId,
                Turu = ReceteOrder.OrderRegistration,
                IlacMalzeme = IlacMalzeme.Order,
                DoktorId = data.Doktor,
                ServisId = data.PolSer,
                ServisAltId = data.PolSerAlt,
                KayitTarihi = DateTime.Now
            };
            _context.Recete.Add(newOrderMaster);
            _context.SaveChanges();

            // The Id is read only after SaveChanges, so the caller gets the stored header's Id.
            model.Id = newOrderMaster.Id;
            model.Success = true;
            var stat = new StatusDto<OrderBaseResponseDto>() { Result = model };
            return stat;
        }

        #region Toplu İstem İptal

        public async Task<StatusDto<OrderRequestCancelResponse>> OrderRequestCancel(decimal RequestID)
        {
            // A zero request number is rejected before any query.
            if (RequestID == 0)
                return new StatusDto<OrderRequestCancelResponse> { Result = new OrderRequestCancelResponse { Success = false, Message = "Istem No Hatalı!" } };

            TopluIstem lIstem = _context.TopluIstem.Where(p => p.Id == RequestID).ToList().FirstOrDefault();
            if (lIstem == null)
                return new StatusDto<OrderRequestCancelResponse> { Result = new OrderRequestCancelResponse { Success = false, Message = "Istem Bulunamadı!" } };

            // A null header status counts as Wait; any status whose numeric value exceeds Wait
            // means the pharmacy has acted, so cancellation is refused.
            if ((int)(lIstem.Durum ?? PharmacyRequestStatus.Wait) > (int)PharmacyRequestStatus.Wait)
                return new StatusDto<OrderRequestCancelResponse> { Result = new OrderRequestCancelResponse { Success = false, Message = "Order istemi Eczane Tarafından işlem görmüş!" } };

            // The same rule applies to each detail line: one line past Wait blocks the whole
            // cancel.
            if (_context.TopluIstemAyrinti.Where(p => p.IstemNo == RequestID && p.Durumu > PharmacyRequestStatus.Wait).Any())
                return new StatusDto<OrderRequestCancelResponse> { Result = new OrderRequestCancelResponse { Success = false, Message = "Order istemi Eczane Tarafından işlem görmüş!" } };

            // Prescription lines tied to this request; when there are none, nothing is deleted and
            // the cancel fails.
            List<ReceteAyrinti> cureDetailList = _context.ReceteAyrinti.Where(p => p.IstemNo == RequestID && (p.IstemNo ?? 0) != 0).ToList();
            if (cureDetailList.Count <= 0)
                return new StatusDto<OrderRequestCancelResponse> { Result = new OrderRequestCancelResponse { Success = false, Message = "Order istemi yapılmamış!" } };
            else
            {
                // Detail rows are removed and saved before the header, so the header is deleted
                // only after its children.
                foreach (var item in _context.TopluIstemAyrinti.Where(p => p.IstemNo == lIstem.Id).ToList())
                {
                    _context.TopluIstemAyrinti.Remove(item);
                }
                _context.SaveChanges();
                _context.TopluIstem.Remove(lIstem);
                _context.SaveChanges();

                // Each prescription line is unlinked: request number reset to 0, requested flag
                // set to No, stock code cleared, with a save per line.
                foreach (var item in cureDetailList)
                {
                    item.IstemNo = 0;
                    item.IstemYapildi = PharmacyRequestStatus.No;
                    item.StokKodu = null;
                    _context.SaveChanges();
                }

                return new StatusDto<OrderRequestCancelResponse> { Result = new OrderRequestCancelResponse { Success = true, Message = "İstem iptali başarıyla gerçekleşti." } };
            }
        }
        #endregion
    }
}
