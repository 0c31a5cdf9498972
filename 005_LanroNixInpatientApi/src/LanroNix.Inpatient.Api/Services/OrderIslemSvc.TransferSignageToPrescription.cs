/*
 * Turns a signage record into lines on a prescription for the same visit. The signage's visit id
 * and date are read first, and every drug item must name a warehouse. It then reuses the latest
 * prescription registered for that visit within the signage's date window, or creates one through
 * NewRegistration. Next it adds drug lines, then requested service lines, then procedure lines,
 * each through AddDose. The first failed AddDose stops the work and returns its error message, and
 * each return path wraps the response in StatusDto.Result.
 */
using Microsoft.EntityFrameworkCore;
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Model.Dto;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using System.Data;
using LanroNix.Utils.Extensions;
using LanroNix.Inpatient.Api.Services.Contracts;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Utils;
using Microsoft.Extensions.Options;
using LanroNix.Inpatient.Api.Services.Base;
using LanroNix.Inpatient.Api.Model.Dto.Response;
using LanroNix.Inpatient.Api.Model.Dto.Entry;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Inpatient.Ef.Entities.Utils;

namespace LanroNix.Inpatient.Api.Services
{
    public partial class OrderIslemSvc : OrderBaseSvc, IOrderIslemSvc
    {
        public async Task<StatusDto<TransferSignageToPrescriptionResponse>> TransferSignageToPrescription(TransferSignageToPrescriptionRequest request)
        {
            var result = new TransferSignageToPrescriptionResponse();
            var status = new StatusDto<TransferSignageToPrescriptionResponse>();
            // Only OnkayitId (the visit id) and Tarih are projected. An unknown SignageId gives
            // null, which the next check turns into a failure.
            var tabelaQ = await _context.Tabela.Where(x => x.Id == request.SignageId).Select(s => new { s.OnkayitId, s.Tarih }).FirstOrDefaultAsync();
            if(tabelaQ == null)
            {
                result.Success = false;
                result.Message = "Aktarılacak tabela bulunamadı";
                status.Result = result;
                return status;
            }
            else if(request.SignageDrugStoreInformations.Any(x => x.WarehouseId == 0))
            {
                // One item with WarehouseId 0 rejects the whole request before any prescription is
                // looked up or created.
                result.Success = false;
                result.Message = "Depo seçilmeyen ürünler var.Kontrol ediniz.";
                status.Result = result;
                return status;
            }

            // Both branches below overwrite this 0, either with a newly registered id or with an
            // existing prescription id.
            int prescriptionId = 0;

            // t1 and t2 serve as inclusive lower and upper bounds on KayitTarihi. A prescription
            // for the visit matches only if its registration time falls between them.
            var t1 = tabelaQ.Tarih.Value.StartOfDay();
            var t2 = tabelaQ.Tarih.Value.EndOfDay();
            // When several prescriptions fall in the window, the descending Id order makes
            // FirstOrDefault pick the one with the highest Id.
            var receteQ = await _context.Recete.Where(x => x.KayitSiraNo == tabelaQ.OnkayitId && x.KayitTarihi >= t1 && x.KayitTarihi <= t2).Select(s => new { s.Id }).OrderByDescending(o => o.Id).FirstOrDefaultAsync();
            if (receteQ == null)
            {
                // The new registration carries only the signage's visit id, and its result is
                // awaited synchronously through .Result.
                var newRegistration = NewRegistration(new OrderNewRegistrationEntry { VisitId = tabelaQ.OnkayitId }).Result.Result;

                if (!newRegistration.Success)
                {
                    result.Success = false;
                    result.Message = newRegistration.ErrorMsg;
                    status.Result = result;
                    return status;
                }

                // A null Id from the registration becomes 0 through GetValueOrDefault.
                prescriptionId = newRegistration.Id.GetValueOrDefault();
            }
            else
            {
                prescriptionId = receteQ.Id;
            }

            try
            {
                // Each request item is paired with a TabelaOrder row through SignageDrugDetailId.
                // The product and warehouse come from the request, while meal timing, usage,
                // barcode, description and the two dose values come from that row.
                foreach (var item in request.SignageDrugStoreInformations)
                {
                    var drugDetailQ = _context.TabelaOrder.Where(x => x.Id == item.SignageDrugDetailId).FirstOrDefault();
                    // WarehouseType picks where stock comes from. For example, type 1 with
                    // WarehouseId 7 gives ServisStokSiraNo 7, DepoNo null and StoktanUygulanacak
                    // "T". Type 0 puts 7 in DepoNo and sets "F". Any other type sets neither field
                    // and "F".
                    var dose = new AddDoseRequestEntry
                    {
                        OrderId = prescriptionId,
                        VisitId = tabelaQ.OnkayitId,
                        OrderUrunBilgi = new OrderUrunBilgi
                        {
                            OrderTuru = OrderType.Drug,
                            UrunId = item.ProductId,
                            AcTok = drugDetailQ.AcTok,
                            KullanimSekli = drugDetailQ.KullanimSekli,
                            BarkodNo = drugDetailQ.BarkodNo,
                            Aciklama = drugDetailQ.Aciklama,
                            Doz1 = drugDetailQ.V1,
                            Doz2 = drugDetailQ.V2,
                            DepoNo = item.WarehouseType == 0 ? item.WarehouseId : null,
                            ServisStokSiraNo = item.WarehouseType == 1 ? item.WarehouseId : null,
                            StoktanUygulanacak = item.WarehouseType == 1 ? "T" : "F",
                            SonrakiGunIcinSaat = tabelaQ.Tarih ?? DateTime.Today
                        }
                    };

                    // A failure here returns at once, so the remaining drugs, services and
                    // procedures are not added.
                    var addDoseRequest = AddDose(dose).Result.Result;

                    if (!addDoseRequest.Success)
                    {
                        result.Success = false;
                        result.Message = addDoseRequest.ErrorMsg;
                        status.Result = result;
                        return status;
                    }
                }

                // Only service rows of type Talep under this signage are taken. Each becomes a
                // ProcedureBill line with Adet as Doz1 and a fixed Doz2 of 20.
                var hizmetlerQ = _context.TabelaHizmetler.Where(x => x.UstId == request.SignageId && x.Tur == TabelaHizmetlerTuru.Talep).ToList();

                foreach (var tabelaHizmetler in hizmetlerQ)
                {
                    var doseRequest = new AddDoseRequestEntry
                    {
                        OrderId = prescriptionId,
                        VisitId = tabelaQ.OnkayitId,
                        OrderUrunBilgi = new OrderUrunBilgi
                        {
                            OrderTuru = OrderType.ProcedureBill,
                            UrunId = tabelaHizmetler.HizmetId,
                            Aciklama = tabelaHizmetler.Aciklama,
                            Doz1 = tabelaHizmetler.Adet,
                            Doz2 = 20,
                            SonrakiGunIcinSaat = tabelaQ.Tarih ?? DateTime.Today,
                        }
                    };

                    var addDoseRequest = AddDose(doseRequest).Result.Result;

                    if (!addDoseRequest.Success)
                    {
                        result.Success = false;
                        result.Message = addDoseRequest.ErrorMsg;
                        status.Result = result;
                        return status;
                    }
                }


                // Every procedure row under the signage is taken, whatever its type.
                var islemlerQ = _context.TabelaIslemler.Where(x => x.UstId == request.SignageId).ToList();

                foreach (var tabelaIslemler in islemlerQ)
                {
                    // The stored IslemTuru number is cast to TabelaIslemTuru. ServisUygulamaId
                    // maps that type to the product id of the procedure line, and
                    // TabelaIslemTuruString builds text from Deger (0 when null), which is
                    // appended to the row's description.
                    var tabelaIslemTuru = (TabelaIslemTuru)tabelaIslemler.IslemTuru;

                    // ** Servis İşlem ID si bulunarak karmedid ye aktarılıyor //
                    int ServisIslemId = ServisUygulamaId(tabelaIslemTuru);

                    var doseRequest = new AddDoseRequestEntry
                    {
                        OrderId = prescriptionId,
                        VisitId = tabelaQ.OnkayitId,
                        OrderUrunBilgi = new OrderUrunBilgi
                        {
                            OrderTuru = OrderType.Procedure,
                            UrunId = ServisIslemId,
                            Aciklama = tabelaIslemler.Aciklama + " " + tabelaIslemTuru.TabelaIslemTuruString(tabelaIslemler.Deger.GetValueOrDefault()),
                            Doz1 = 1,
                            Doz2 = 20,
                            SonrakiGunIcinSaat = tabelaQ.Tarih ?? DateTime.Today,
                        }
                    };

                    var addDoseRequest = AddDose(doseRequest).Result.Result;

                    if (!addDoseRequest.Success)
                    {
                        result.Success = false;
                        result.Message = addDoseRequest.ErrorMsg;
                        status.Result = result;
                        return status;
                    }
                }

                // This is reached only after every AddDose call has succeeded, and only this path
                // sets PrescriptionId.
                result.PrescriptionId = prescriptionId;
                result.Success = true;
                result.Message = "İşlem Tamamlandı";
                status.Result = result;
                return status;
            }
            catch (Exception ex)
            {
                // Only exceptions from the three adding loops land here. Failures in the signage,
                // prescription or registration steps above are outside this try.
                _logger.LogError(nameof(TransferSignageToPrescription), ex);
                result.Success = false;
                result.Message = "İşlem sırasında hata oluştu.Logları kontrol ediniz.";
                status.Result = result;
                return status;
            }
        }

    }
}
