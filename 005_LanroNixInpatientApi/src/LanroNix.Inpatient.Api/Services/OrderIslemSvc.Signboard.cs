/*
 * Manages one Tabela record per visit and day, together with its three kinds of child rows:
 * TabelaOrder, TabelaIslemler and TabelaHizmetler, each linked to the parent through UstId. A
 * Tabela is created first with AddSignboard, and its Id is the key that SignageTreatmentAdd, the
 * delete methods, finalize, cancel and duplicate work on. Cancelling and finalizing only stamp
 * IptalTarihi or KesinlestirmeTarihi on the parent row and do not delete it. DeleteSignboard
 * removes every child through DeleteSignboardDetail before it removes the parent, and
 * SignboardDuplicate builds a new Tabela through AddSignboard and then copies the children.
 * Validation failures come back as Success = false with a Message inside StatusDto rather than as
 * exceptions, and every write goes through the shared _context, stamped with _currentUser.
 */
using LanroNix.Inpatient.Api.Model.Dto.Entry;
using LanroNix.Inpatient.Api.Model.Dto.Response;
using LanroNix.Inpatient.Api.Model.Dto.Response.Base;
using LanroNix.Inpatient.Api.Services.Base;
using LanroNix.Inpatient.Api.Services.Contracts;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Model.Dto;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace LanroNix.Inpatient.Api.Services
{
    public partial class OrderIslemSvc : OrderBaseSvc, IOrderIslemSvc
    {
        /// <summary>
        /// Creates an empty Tabela for a visit. The checks run in this order: visit id, date, the
        /// TabelaGetDegisiklikYapabilir gate, and then at most one Tabela per visit per calendar
        /// day.
        /// </summary>
        public async Task<StatusDto<AddSignboardResponse>> AddSignboard(AddSignboardEntry entry)
        {
            var result = new AddSignboardResponse();
            StatusDto<AddSignboardResponse> status = new();
            if (entry.VisitId == 0)
            {
                result.Success = false;
                result.Message = "VisitId " + " doldurulmamış.";
                status.Result = result;
                return status;
            }

            // The default DateTime has year 1, so an unset Date is rejected here as well as any
            // date before 2000.
            if (entry.Date.Year < 2000)
            {
                result.Success = false;
                result.Message = "Geçerli bir tarih girilmemiş.";
                status.Result = result;
                return status;
            }

            // The gate's response replaces status.Result. When it reports failure, that response
            // is returned unchanged, with its own message.
            status.Result = TabelaGetDegisiklikYapabilir<AddSignboardResponse>();
            if (!status.Result.Success)
            {
                return status;
            }

            // The time is dropped so that both the duplicate check and the stored Tarih work by
            // day. Entries at 09:00 and 17:00 on the same day both map to midnight, so the second
            // one is refused.
            var date = entry.Date.Date;
            var exitCheck = await _context.Tabela.Where(x => x.OnkayitId == entry.VisitId && x.Tarih == date).AnyAsync();
            if (exitCheck)
            {
                result.Success = false;
                result.Message = "Bugün için order hazırlanmış.";
                status.Result = result;
                return status;
            }

            var yeniTabela = new Tabela()
            {
                Tarih = entry.Date.Date,
                IslemYapan = _currentUser.UserId,
                OnkayitId = entry.VisitId,
                IslemTarihi = DateTime.Now
            };

            _context.Tabela.Add(yeniTabela);
            // The save runs before SignageId is read, because the database assigns yeniTabela.Id
            // only when the row is saved.
            _context.SaveChanges();

            // Callers such as SignboardDuplicate read this SignageId to attach child rows to the
            // new Tabela.
            result.SignageId = yeniTabela.Id;
            result.Success = true;
            result.Message = "İşlem Başarılı";
            status.Result = result;
            return status;
        }

        /// <summary>
        /// Passes the search text straight to ProcedureLookup and wraps its inner Result list. This
        /// method applies no check of its own to an empty or null value.
        /// </summary>
        public async Task<StatusDto<IEnumerable<SignageTreatmentSearchResponse>>> SignageTreatmentSearch(string value)
        {
            var status = new StatusDto<IEnumerable<SignageTreatmentSearchResponse>>();

            var list = (await ProcedureLookup(value)).Result;

            status.Result = list;
            return status;
        }

        /// <summary>
        /// Adds drug, transaction and service lines to an existing Tabela. A failing item does not
        /// stop the loops: every request item is paired with its own response, so the caller can
        /// see which items failed.
        /// </summary>
        public async Task<StatusDto<SignageTreatmentAddResponse>> SignageTreatmentAdd(SignageTreatmentAddRequest request)
        {
            var result = new SignageTreatmentAddResponse();
            StatusDto<SignageTreatmentAddResponse> status = new();

            if (request.SignageId == 0)
            {
                result.Success = false;
                result.Message = "Tabela id si sıfır olamaz";
                status.Result = result;
                return status;
            }

            // This checks only that the parent exists. Any per-item rules are applied inside
            // SetTabelaOrder, SetTabelaIslemler and SetTabelaHizmetler.
            var isSignageExit = await _context.Tabela.AnyAsync(x => x.Id == request.SignageId);
            if (!isSignageExit)
            {
                result.Success = false;
                result.Message = "Tabela id si bulunamadı";
                status.Result = result;
                return status;
            }

            status.Result = TabelaGetDegisiklikYapabilir<SignageTreatmentAddResponse>();
            if (!status.Result.Success)
            {
                return status;
            }

            // Counts failures across all three lists together. The three request lists are
            // enumerated directly, so none of them may be null.
            int hataSayisi = 0;
            foreach (var item in request.SignageDrugsRequest)
            {
                // Each item is handled synchronously through SetTabelaOrder, and its success
                // decides whether the shared failure count goes up.
                var signageDrugResponse = SetTabelaOrder(request.SignageId, item);
                result.SignageDrugsResponse.Add(new SignageDrugsResponse()
                {
                    SignageDrugRequest = item,
                    Response = signageDrugResponse
                });
                if (!signageDrugResponse.Success)
                {
                    hataSayisi++;
                }
            }

            foreach (var item in request.SignageTransactionsRequest)
            {
                var signageTransactionResponse = SetTabelaIslemler(request.SignageId, item);
                result.SignageTransactionsResponse.Add(new SignageTransactionsResponse()
                {
                    SignageTransactionRequest = item,
                    Response = signageTransactionResponse
                });
                if (!signageTransactionResponse.Success)
                {
                    hataSayisi++;
                }
            }

            foreach (var item in request.SignageServicesRequest)
            {
                var signageServicesResponse = SetTabelaHizmetler(request.SignageId, item);
                result.SignageServicesResponse.Add(new SignageServicesResponse()
                {
                    SignageServiceRequest = item,
                    Response = signageServicesResponse
                });
                if (!signageServicesResponse.Success)
                {
                    hataSayisi++;
                }
            }

            // Success holds only when no item failed. For example, 3 drugs with 1 failure plus 2
            // successful transactions give Success = false and a count of 1 at the start of the
            // message.
            result.Success = hataSayisi == 0;
            result.Message = hataSayisi > 0 ? (hataSayisi.ToString() + " adet hatalı kayıt var.Kontrol ediniz.") : "İşlem Başarılı";
            status.Result = result;
            return status;
        }

        /// <summary>
        /// Passes visitId and the allPlans flag straight to GetSignagePlanAsync and returns its
        /// status unchanged.
        /// </summary>
        public async Task<StatusDto<IEnumerable<SignagePlanResponse>>> SignagePlans(int visitId, bool allPlans)
        {
            return await GetSignagePlanAsync(visitId, allPlans);
        }

        /// <summary>
        /// Wraps the detail that GetSignagePlanDetail builds for the given Tabela id.
        /// </summary>
        public async Task<StatusDto<SignagePlanDetailResponse>> SignagePlanDetail(int signageId)
        {
            var status = new StatusDto<SignagePlanDetailResponse>();
            status.Result = await GetSignagePlanDetail(signageId);
            return status;
        }

        /// <summary>
        /// type selects the child table: 1 is TabelaOrder, 2 is TabelaIslemler and 3 is
        /// TabelaHizmetler. Any other value matches no case, so nothing is deleted and result keeps
        /// its initial values.
        /// </summary>
        public async Task<StatusDto<DeleteSignboardDetailResponse>> DeleteSignboardDetail(int type, int signageDetailId)
        {
            var result = new DeleteSignboardDetailResponse();
            StatusDto<DeleteSignboardDetailResponse> status = new();

            switch (type)
            {
                case 1: //TabelaOrder
                    var tabelaOrderQ = await _context.TabelaOrder.Where(x => x.Id == signageDetailId).FirstOrDefaultAsync();
                    if (tabelaOrderQ != null)
                    {
                        // Permission is checked against the parent Tabela (UstId), not the detail
                        // row. Removal and save happen only when that check succeeds.
                        var islemYapabilir = TabelaDetayaMudahaleEdilebilir(tabelaOrderQ.UstId);
                        if (islemYapabilir.Success)
                        {
                            _context.TabelaOrder.Remove(tabelaOrderQ);
                            _context.SaveChanges();
                            result.Success = true;
                        }
                        else
                        {
                            result.Success = false;
                            result.Message = islemYapabilir.Message;
                        }
                    }
                    else
                    {
                        result.Success = false;
                        result.Message = "Detay bulunamadı.";
                    }
                    break;
                case 2: //TabelaIslemler

                    var tabelaIslemlerQ = await _context.TabelaIslemler.Where(x => x.Id == signageDetailId).FirstOrDefaultAsync();
                    if (tabelaIslemlerQ != null)
                    {
                        // This branch follows the same pattern as type 1. The refusal message from
                        // the parent check is passed back to the caller.
                        var islemYapabilir = TabelaDetayaMudahaleEdilebilir(tabelaIslemlerQ.UstId);
                        if (islemYapabilir.Success)
                        {
                            _context.TabelaIslemler.Remove(tabelaIslemlerQ);
                            _context.SaveChanges();
                            result.Success = true;
                        }
                        else
                        {
                            result.Success = false;
                            result.Message = islemYapabilir.Message;
                        }
                    }
                    else
                    {
                        result.Success = false;
                        result.Message = "Detay bulunamadı.";
                    }
                    break;
                case 3: //TabelaHizmetler

                    var tabelaHizmetlerQ = await _context.TabelaHizmetler.Where(x => x.Id == signageDetailId).FirstOrDefaultAsync();
                    if (tabelaHizmetlerQ != null)
                    {
                        // This branch follows the same pattern as type 1, this time for service
                        // rows.
                        var islemYapabilir = TabelaDetayaMudahaleEdilebilir(tabelaHizmetlerQ.UstId);
                        if (islemYapabilir.Success)
                        {
                            _context.TabelaHizmetler.Remove(tabelaHizmetlerQ);
                            _context.SaveChanges();
                            result.Success = true;
                        }
                        else
                        {
                            result.Success = false;
                            result.Message = islemYapabilir.Message;
                        }
                    }
                    else
                    {
                        result.Success = false;
                        result.Message = "Detay bulunamadı.";
                    }
                    break;
            }

            // The shared success message is set only here, so the branches leave Message empty
            // when they succeed.
            if (result.Success)
            {
                result.Message = "İşlem Başarılı";
            }
            status.Result = result;
            return status;
        }

        /// <summary>
        /// Deletes the children in a fixed order (orders, then transactions, then services), each
        /// through DeleteSignboardDetail, which saves on its own. The first refusal ends the
        /// method, but deletions that came before it stay saved. For example, if 2 orders are
        /// removed and the first transaction is refused, the orders are gone and the Tabela
        /// remains.
        /// </summary>
        public async Task<StatusDto<DeleteSignboardResponse>> DeleteSignboard(int signageId)
        {
            var result = new DeleteSignboardResponse();
            StatusDto<DeleteSignboardResponse> status = new();

            var tabelaQ = await _context.Tabela.Where(x => x.Id == signageId).FirstOrDefaultAsync();
            if (tabelaQ == null)
            {
                result.Success = false;
                result.Message = "Tabela kayıdı bulunamadı.";
                status.Result = result;
                return status;
            }

            //TabelaOrder silinecek
            var orderIdList = await _context.TabelaOrder.Where(x => x.UstId == signageId).Select(s => s.Id).ToListAsync();
            if (orderIdList.Count > 0)
            {
                foreach (var order in orderIdList)
                {
                    // The first Result waits for the task and the second unwraps the StatusDto to
                    // reach the response.
                    var deletSignageDetail = DeleteSignboardDetail(1, order).Result.Result;
                    if (!deletSignageDetail.Success)
                    {
                        result.Success = false;
                        result.Message = deletSignageDetail.Message;
                        status.Result = result;
                        return status;
                    }
                }
            }

            //TabelaIslemler silinecek
            var islemlerIdList = await _context.TabelaIslemler.Where(x => x.UstId == signageId).Select(s => s.Id).ToListAsync();
            if (islemlerIdList.Count > 0)
            {
                foreach (var islem in islemlerIdList)
                {
                    // Transaction rows go through the same detail delete with type 2, and each one
                    // is checked for refusal in the same way.
                    var deletSignageDetail = DeleteSignboardDetail(2, islem).Result.Result;
                    if (!deletSignageDetail.Success)
                    {
                        result.Success = false;
                        result.Message = deletSignageDetail.Message;
                        status.Result = result;
                        return status;
                    }
                }
            }

            //TabelaHizmetler silinecek
            var hizmetlerIdList = await _context.TabelaHizmetler.Where(x => x.UstId == signageId).Select(s => s.Id).ToListAsync();
            if (hizmetlerIdList.Count > 0)
            {
                foreach (var hizmet in hizmetlerIdList)
                {
                    // Service rows go through the same detail delete with type 3.
                    var deletSignageDetail = DeleteSignboardDetail(3, hizmet).Result.Result;
                    if (!deletSignageDetail.Success)
                    {
                        result.Success = false;
                        result.Message = deletSignageDetail.Message;
                        status.Result = result;
                        return status;
                    }
                }
            }

            // The parent is removed only after every child referencing it through UstId has been
            // deleted.
            _context.Tabela.Remove(tabelaQ);
            _context.SaveChanges();

            result.Success = true;
            result.Message = "İşlem Başarılı";
            status.Result = result;
            return status;
        }

        /// <summary>
        /// Marks a Tabela as final by stamping KesinlestirmeTarihi. It refuses when the gate fails,
        /// when the Tabela is missing, when it is cancelled, or when it is already final.
        /// </summary>
        public async Task<StatusDto<SignboardFinalizeResponse>> SignboardFinalize(int signageId)
        {
            var result = new SignboardFinalizeResponse();
            StatusDto<SignboardFinalizeResponse> status = new();

            // The gate runs before the lookup, so when the gate fails even an unknown id returns
            // the gate's message.
            status.Result = TabelaGetDegisiklikYapabilir<SignboardFinalizeResponse>();
            if(!status.Result.Success)
            {
                return status;
            }

            var tabelaQ = await _context.Tabela.Where(x => x.Id == signageId).FirstOrDefaultAsync();
            if (tabelaQ == null)
            {
                result.Success = false;
                result.Message = "Tabela kayıdı bulunamadı.";
                status.Result = result;
                return status;
            }

            // Cancellation is tested first, so a Tabela that is both cancelled and finalized
            // reports the cancellation together with its reason.
            if (tabelaQ.IptalTarihi != null)
            {
                result.Success = false;
                result.Message = "Tabela iptal edilmiş. İptal Nedeni :" + tabelaQ.IptalAciklama;
                status.Result = result;
                return status;
            }

            if (tabelaQ.KesinlestirmeTarihi != null)
            {
                result.Success = false;
                result.Message = "Tabela daha önceden kesinleştirilmiş";
                status.Result = result;
                return status;
            }

            // A non-null KesinlestirmeTarihi is the marker tested above, so a second call is
            // refused.
            tabelaQ.KesinlestirmeTarihi = DateTime.Now;
            _context.SaveChanges();

            result.Success = true;
            result.Message = "İşlem Başarılı";
            status.Result = result;
            return status;
        }

        /// <summary>
        /// Cancels a Tabela by stamping IptalTarihi and storing the reason. KesinlestirmeTarihi is
        /// not examined, so a finalized Tabela can still be cancelled.
        /// </summary>
        public async Task<StatusDto<SignboardCancelResponse>> SignboardCancel(SignboardCancelResquest resquest)
        {
            var result = new SignboardCancelResponse();
            StatusDto<SignboardCancelResponse> status = new();

            status.Result = TabelaGetDegisiklikYapabilir<SignboardCancelResponse>();
            if (!status.Result.Success)
            {
                return status;
            }

            var tabelaQ = await _context.Tabela.Where(x => x.Id == resquest.SignageId).FirstOrDefaultAsync();
            if (tabelaQ == null)
            {
                result.Success = false;
                result.Message = "Tabela kayıdı bulunamadı.";
                status.Result = result;
                return status;
            }

            if (tabelaQ.IptalTarihi != null)
            {
                result.Success = false;
                result.Message = "Tabela daha önceden iptal edilmiş. İptal nedeni :" + tabelaQ.IptalAciklama;
                status.Result = result;
                return status;
            }

            // The reason is checked only after existence and any earlier cancellation, so those
            // two messages take priority over a missing reason.
            if (string.IsNullOrWhiteSpace(resquest.Explanation))
            {
                result.Success = false;
                result.Message = " İptal nedeni giriniz";
                status.Result = result;
                return status;
            }

            // IptalTarihi and IptalAciklama are set together. A non-null IptalTarihi is what this
            // method and SignboardFinalize test, and the reason is shown in their messages.
            tabelaQ.IptalTarihi = DateTime.Now;
            tabelaQ.IptalAciklama = resquest.Explanation;
            _context.SaveChanges();

            result.Success = true;
            result.Message = "İşlem Başarılı";
            status.Result = result;
            return status;
        }

        /// <summary>
        /// Copies a Tabela to a new date for the same visit. The new parent is created and saved
        /// through AddSignboard, then the children are copied and saved together, and the new
        /// parent is removed again if any exception occurs after it exists.
        /// </summary>
        public async Task<StatusDto<SignboardDuplicateResponse>> SignboardDuplicate(SignboardDuplicateRequest request)
        {
            var result = new SignboardDuplicateResponse();
            StatusDto<SignboardDuplicateResponse> status = new();

            int yeniId = 0;
            try
            {
                var tabelaSignage = _context.Tabela.FirstOrDefault(x => x.Id == request.SignageId);

                if (tabelaSignage == null)
                {
                    result.Success = false;
                    result.Message = "Çoğaltılacak Kayıt Bulunamadı";
                    status.Result = result;
                    return status;
                }

                // The source must belong to the visit named in the request, otherwise nothing is
                // created.
                if (request.VisitId != tabelaSignage.OnkayitId)
                {
                    result.Success = false;
                    result.Message = "Çoğaltılacak kayıt hastaya ait değildir";
                    status.Result = result;
                    return status;
                }

                // AddSignboard applies its gate and one-per-day rule to the date chosen by
                // GetYeniTabelaTarihi, and saves the new row at once. If a Tabela already exists
                // on that date, duplication stops here.
                var tabeloAdd = AddSignboard(new AddSignboardEntry()
                {
                    VisitId= tabelaSignage.OnkayitId,
                    Date = GetYeniTabelaTarihi(tabelaSignage.OnkayitId)
                }).Result.Result;

                if (!tabeloAdd.Success)
                {
                    result.Success= false;
                    result.Message= tabeloAdd.Message;
                    status.Result = result;
                    return status;
                }

                // yeniId stays 0 until this point, which tells the catch block whether a committed
                // parent needs removing.
                yeniId = tabeloAdd.SignageId;

                //TabelaIslemler
                var tabelaIslemlerList = await _context.TabelaIslemler.Where(x => x.UstId == request.SignageId).ToListAsync();
                foreach (var islem in tabelaIslemlerList)
                {
                    // Copied rows take the current user and the current time, and SonradanEklenen
                    // is reset to 0 rather than taken from the source.
                    TabelaIslemler yeniKayit = new ()
                    {
                        UstId = yeniId,
                        IslemTuru = islem.IslemTuru,
                        Deger = islem.Deger,
                        Aciklama = islem.Aciklama,
                        IslemYapan = _currentUser.UserId,
                        IslemTarihi = DateTime.Now,
                        SonradanEklenen = 0
                    };

                    _context.TabelaIslemler.Add(yeniKayit);
                }

                //TabelaHizmetler
                var tabelaHizmetlerList = await _context.TabelaHizmetler.Where(x => x.UstId == request.SignageId && x.Tur == TabelaHizmetlerTuru.Talep).ToListAsync();
                foreach (var hizmet in tabelaHizmetlerList)
                {
                    TabelaHizmetler yeniKayit = new ()
                    {
                        UstId = yeniId,
                        Aciklama = hizmet.Aciklama,
                        IslemYapan = _currentUser.UserId,
                        IslemTarihi = DateTime.Now,
                        SonradanEklenen = 0,
                        Adet = hizmet.Adet,
                        HizmetId = hizmet.HizmetId,
                        Tur = hizmet.Tur
                    };

                    _context.TabelaHizmetler.Add(yeniKayit);
                }

                //TabelaOrder
                var tabelaOrderList = await _context.TabelaOrder.Where(x => x.UstId == request.SignageId).ToListAsync();
                foreach (var order in tabelaOrderList)
                {
                    // Every order field is copied except the audit fields, which are restamped as
                    // for the other children.
                    TabelaOrder yeniKayit = new ()
                    {
                        UstId = yeniId,
                        UrunKodu = order.UrunKodu,
                        BarkodNo = order.BarkodNo,
                        V1 = order.V1,
                        V2 = order.V2,
                        AcTok = order.AcTok,
                        KullanimSekli = order.KullanimSekli,
                        Aciklama = order.Aciklama,
                        IslemYapan = _currentUser.UserId,
                        IslemTarihi = DateTime.Now,
                        YanindaGetirdi = order.YanindaGetirdi,
                        OrderTuru = order.OrderTuru,
                        SonradanEklenen = 0,
                        Saat = order.Saat
                    };

                    _context.TabelaOrder.Add(yeniKayit);
                }

                // All copied children are written in this one save. If it throws, none of them are
                // committed and the catch block takes over.
                _context.SaveChanges();

                result.NewSignageId = tabeloAdd.SignageId;
                result.Success = true;
                result.Message = "İşlem Başarılı";
                status.Result = result;
                return status;
            }
            catch (Exception ex)
            {
                // ChangeTracker.Clear drops the unsaved child rows first, so the save that follows
                // deletes only the committed parent, which is then looked up again by yeniId.
                if (yeniId > 0)
                {
                    _context.ChangeTracker.Clear();
                    var eklenenler = _context.Tabela.FirstOrDefault(x => x.Id == yeniId);
                    if (eklenenler != null)
                    {
                        _context.Tabela.Remove(eklenenler);
                        _context.SaveChanges();
                    }
                }

                // The exception is logged under the "TabelaCogalt" tag, and the caller receives
                // only a generic failure message.
                _logger.LogError(ex, "TabelaCogalt");
                result.Success = false;
                result.Message = "İşlem sırasında hata oluştu. Logları inceleyiniz.";
                status.Result = result;
                return status;
            }
        }

    }
}
