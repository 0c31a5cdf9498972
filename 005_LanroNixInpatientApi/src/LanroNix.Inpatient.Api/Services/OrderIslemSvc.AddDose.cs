/*
 * Validates a request to add a dose row to an existing prescription, or to edit one, then saves it
 * together with any companion rows. Request-level checks, product-level checks and a prescription
 * lookup run first. Branching on OrderType then normalises the product fields: drugs get stock and
 * product-setting checks, and the other types have drug-only fields cleared and their product id
 * verified. The built OrderInsertParam goes to OrderSatirGuncelle or OrderSatirEkle, and the same
 * instance is then reused for each companion row. Each validation failure returns a StatusDto
 * whose Result carries Success false and an ErrorMsg rather than throwing.
 */
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Api.Model.Dto.Base;
using LanroNix.Inpatient.Api.Model.Dto.Entry;
using LanroNix.Inpatient.Api.Model.Dto.Response;
using LanroNix.Inpatient.Api.Services.Base;
using LanroNix.Inpatient.Api.Services.Contracts;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Model.Dto;
using Microsoft.EntityFrameworkCore;

namespace LanroNix.Inpatient.Api.Services;

public partial class OrderIslemSvc : OrderBaseSvc, IOrderIslemSvc
{
    /// <summary>
    /// Returns the insert or update result with Id set to the main prescription-detail row id. The
    /// request's OrderUrunBilgi is changed in place before it is saved.
    /// </summary>
    public async Task<StatusDto<OrderBaseResponseDto>> AddDoseRequest(
        AddDoseRequestEntry entry)
    {
        // Carries the error for every early return, and is replaced by the insert or update result
        // once saving starts.
        OrderBaseResponseDto result = new();

        #region Gerekli Insert Kurallari Kontrol

        if (entry == null) {
            result.ErrorMsg = "Gerekli parametre doldurulmamış";
            result.Success = false;

            return new StatusDto<OrderBaseResponseDto>
            {
                Result = result
            };
        }

        // An OrderId or VisitId of 0 counts as not supplied.
        if (entry.OrderId == 0) {
            result.ErrorMsg = "OrderId  doldurulmamış";
            result.Success = false;

            return new StatusDto<OrderBaseResponseDto>
            {
                Result = result
            };
        }

        if (entry.VisitId == 0) {
            result.ErrorMsg = "VisitId  doldurulmamış";
            result.Success = false;

            return new StatusDto<OrderBaseResponseDto>
            {
                Result = result
            };
        }

        // Blocks on the task with .Result, and runs before OrderUrunBilgi is checked, so the
        // prescription-level check happens even when the product info is missing.
        var beforeControl =
            CheckBeforeAddingProduct((decimal)entry.OrderId).Result;

        if (!beforeControl.Result.Success) {
            result.ErrorMsg = beforeControl.Result.ErrorMsg;
            result.Success = false;

            return new StatusDto<OrderBaseResponseDto>
            {
                Result = result
            };
        }

        if (entry.OrderUrunBilgi == null) {
            result.ErrorMsg = "OrderUrunBilgi doldurulmamış";
            result.Success = false;

            return new StatusDto<OrderBaseResponseDto>
            {
                Result = result
            };
        }

        // The "is > 0" pattern is false for null, so a null or 0 ReceteAyrintiId means a new row.
        // An edit is allowed only if the row exists, has no IstemNo above 0 and has no Uygulandi
        // above 0.
        if (entry.OrderUrunBilgi.ReceteAyrintiId is > 0) {
            //Edit yapılacak satiri kontrol et
            var dbReceteAyrinti = _context.ReceteAyrinti
                                          .Where(x => x.Id == entry.OrderUrunBilgi.ReceteAyrintiId)
                                          .Select(s => new { s.IstemNo, s.Uygulandi })
                                          .FirstOrDefault();

            if (dbReceteAyrinti == null) {
                result.ErrorMsg = "Düzenleme yapılacak reçete detayı bulunamadı";
                result.Success = false;

                return new StatusDto<OrderBaseResponseDto>
                {
                    Result = result
                };
            }

            if (dbReceteAyrinti.IstemNo > 0) {
                result.ErrorMsg = "İstem yapılan ürün üzerinden düzenleme yapılamaz";
                result.Success = false;

                return new StatusDto<OrderBaseResponseDto>
                {
                    Result = result
                };
            }

            if (dbReceteAyrinti.Uygulandi > 0) {
                result.ErrorMsg = "Uygulama yapılmış. Düzenleme yapılamaz";
                result.Success = false;

                return new StatusDto<OrderBaseResponseDto>
                {
                    Result = result
                };
            }
        }

        // A year below 2000 is treated as unset, which catches the default DateTime (year 1) when
        // the caller leaves the field out.
        if (entry.OrderUrunBilgi.SonrakiGunIcinSaat.Year < 2000) {
            result.ErrorMsg = "SonrakiGunIcinSaat  doldurulmamış";
            result.Success = false;

            return new StatusDto<OrderBaseResponseDto>
            {
                Result = result
            };
        }

        if (entry.OrderUrunBilgi.UrunId == 0) {
            result.ErrorMsg = "UrunId  doldurulmamış";
            result.Success = false;

            return new StatusDto<OrderBaseResponseDto>
            {
                Result = result
            };
        }

        // Builds the list of declared OrderType members, so an integer cast to OrderType that
        // matches no member is rejected.
        var orderTur = Enum.GetValues(typeof(OrderType))
                           .Cast<OrderType>()
                           .ToList();

        if (!orderTur.Contains(entry.OrderUrunBilgi.OrderTuru)) {
            result.ErrorMsg = "Geçerli bir OrderTuru  doldurulmamış";
            result.Success = false;

            return new StatusDto<OrderBaseResponseDto>
            {
                Result = result
            };
        }

        // GetValueOrDefault makes a null dose and a zero dose fail alike, and both doses are
        // guaranteed non-zero from here on.
        if (entry.OrderUrunBilgi.Doz1.GetValueOrDefault() == 0) {
            result.ErrorMsg = "Doz1  doldurulmamış, yada sıfır girilmiş";
            result.Success = false;

            return new StatusDto<OrderBaseResponseDto>
            {
                Result = result
            };
        }

        if (entry.OrderUrunBilgi.Doz2.GetValueOrDefault() == 0) {
            result.ErrorMsg = "Doz2  doldurulmamış, yada sıfır girilmiş";
            result.Success = false;

            return new StatusDto<OrderBaseResponseDto>
            {
                Result = result
            };
        }

        // KayitSiraNo, KayitTarihi and ProtokolNo from this row feed the insert parameters further
        // down.
        var patientInfo = await _context.Recete.Where(x => x.Id == entry.OrderId)
                                        .Select(s => new { s.KayitSiraNo, s.KayitTarihi, s.ProtokolNo })
                                        .FirstOrDefaultAsync()
                                        .ConfigureAwait(false);

        if (patientInfo == null) {
            result.ErrorMsg = "Reçete id bulunamadı";
            result.Success = false;

            return new StatusDto<OrderBaseResponseDto>
            {
                Result = result
            };
        }

        // Every row defaults to IstemYapilsin true with a unit count of 1. Only the drug branch
        // may later turn IstemYapilsin off.
        entry.OrderUrunBilgi.IstemYapilsin = true;
        entry.OrderUrunBilgi.BirimAdeti = 1;

        #endregion
        
        #region Order Turu Ilac

        if (entry.OrderUrunBilgi.OrderTuru == OrderType.Drug)
        {
            #region Stok Sarfı Alınacak mı ?

            // "T" means the dose comes from the ward stock, which needs ServisStokSiraNo and
            // clears DepoNo. Any other value needs DepoNo and clears ServisStokSiraNo, so only one
            // store reference is kept.
            if (entry.OrderUrunBilgi.StoktanUygulanacak == "T") {
                if (entry.OrderUrunBilgi.ServisStokSiraNo.GetValueOrDefault() == 0) {
                    result.ErrorMsg = "Servis depo id si girilmemiş.(ServisStokSiraNo)";
                    result.Success = false;

                    return new StatusDto<OrderBaseResponseDto>
                    {
                        Result = result
                    };
                }

                entry.OrderUrunBilgi.DepoNo = null;
            }

            #endregion

            #region Parametre Ve Stok Alanlari Kontrolu

            else {
                entry.OrderUrunBilgi.ServisStokSiraNo = null;

                if (entry.OrderUrunBilgi.DepoNo.GetValueOrDefault() == 0) {
                    result.ErrorMsg = "DepoNo  doldurulmamış";
                    result.Success = false;

                    return new StatusDto<OrderBaseResponseDto>
                    {
                        Result = result
                    };
                }

                // Quantity checked against the store is Doz1 times Doz2. For example, Doz1 3 and
                // Doz2 2 ask IsThereStock for 6 units.
                var miktar = entry.OrderUrunBilgi.Doz1 * entry.OrderUrunBilgi.Doz2;

                var isThereStockResponse = _storeSvc
                                           .IsThereStock(entry.OrderUrunBilgi.DepoNo.GetValueOrDefault(),
                                                         entry.OrderUrunBilgi.UrunId, 0, miktar.GetValueOrDefault())
                                           .Result;

                // The stock service's Message becomes the error text when it reports failure.
                if (!isThereStockResponse.Result.Success) {
                    result.ErrorMsg = isThereStockResponse.Result.Message;
                    result.Success = false;

                    return new StatusDto<OrderBaseResponseDto>
                    {
                        Result = result
                    };
                }
            }

            #endregion

            // Left-joins the product with its settings row for the current user's institution. A
            // non-null OnayliBitis in the settings overrides the product's own value, and without
            // a settings row the product value is used.
            var urunkayitayar = (from u in _context.EczUrunKayit.Where(x => x.Id == entry.OrderUrunBilgi.UrunId)
                                 join a in _context.EczUrunKayitAyar.Where(x => x.SabitKurumId == _currentUser.InstutionId)
                                     on u.Id equals a.Id into aj
                                 from a in aj.DefaultIfEmpty()
                                 select new {
                                     onayliBitis         = a.OnayliBitis ?? u.OnayliBitis,
                                     ReceteTuru          = u.ReceteTuru,
                                     Antibiyotik         = u.Antibiyotik,
                                     EhuOnayi            = u.EhuOnayi,
                                     AntibiyotikUyariGun = u.AntibiyotikUyariGun
                                 })
                                .FirstOrDefault();

            // The same not-found message format is used for materials, devices and treatments,
            // with OrderTuru rendered through GetHashCode.
            if (urunkayitayar == null) {
                result.ErrorMsg =
                    entry.OrderUrunBilgi.UrunId + " nolu UrunId bulunamadı. OrderTuru :" +
                    entry.OrderUrunBilgi.OrderTuru.GetHashCode();

                result.Success = false;

                return new StatusDto<OrderBaseResponseDto>
                {
                    Result = result
                };
            }

            // The product stores these flags as "T" strings; any other value, including null,
            // becomes false.
            entry.OrderUrunBilgi.OnayliBitis    = urunkayitayar.onayliBitis == "T";
            entry.OrderUrunBilgi.AntibiyotikIlac = urunkayitayar.Antibiyotik == "T";

            // A null EhuOnayi leaves whatever AntibiyotikTedaviOnayTuru the caller sent.
            if (urunkayitayar.EhuOnayi != null) {
                entry.OrderUrunBilgi.AntibiyotikTedaviOnayTuru =
                    (AntibiyotikTedaviOnayTuru)urunkayitayar.EhuOnayi;
            }

            entry.OrderUrunBilgi.AntibiyotikUyariGun = urunkayitayar.AntibiyotikUyariGun;

            // For products flagged OnayliBitis, a request is made only when GetIlkUygulamaKontrol
            // or IlacBitti returns true for this product and visit. IlacBitti is called only if
            // the first returns false. Products without the flag always request.
            entry.OrderUrunBilgi.IstemYapilsin = entry.OrderUrunBilgi.OnayliBitis
                ? GetIlkUygulamaKontrol((decimal)entry.OrderUrunBilgi.UrunId,
                                        (decimal)entry.VisitId) ||
                  IlacBitti((decimal)entry.OrderUrunBilgi.UrunId, (decimal)entry.VisitId)
                : true;
        }

        #endregion

        #region Order Turu != Ilac

        else {
            // Non-drug orders never draw stock, so both store references are cleared and the stock
            // and as-needed flags are forced to "F".
            entry.OrderUrunBilgi.DepoNo               = null;
            entry.OrderUrunBilgi.ServisStokSiraNo     = null;
            entry.OrderUrunBilgi.StoktanUygulanacak = "F";
            entry.OrderUrunBilgi.LuzumuHalinde      = "F";

            #region Order Turu Malzeme

            if (entry.OrderUrunBilgi.OrderTuru == OrderType.Material)
            {
                // Material ids are looked up in the Atc set. Only existence is checked, with Any.
                var malzmeFirst = _context.Atc.Where(x => x.Id == entry.OrderUrunBilgi.UrunId);

                if (!malzmeFirst.Any()) {
                    result.ErrorMsg =
                        entry.OrderUrunBilgi.UrunId + " nolu UrunId bulunamadı. OrderTuru :" +
                        entry.OrderUrunBilgi.OrderTuru.GetHashCode();

                    result.Success = false;

                    return new StatusDto<OrderBaseResponseDto>
                    {
                        Result = result
                    };
                }
            }

            #endregion

            #region Diger order Turleri

            else {
                // Applies to devices, treatments and any other non-drug, non-material type: usage,
                // meal timing, approved-end and package and dose fields are cleared.
                entry.OrderUrunBilgi.KullanimSekli = null;
                entry.OrderUrunBilgi.AcTok         = null;
                entry.OrderUrunBilgi.OnayliBitis   = false;
                entry.OrderUrunBilgi.Girilenambalajmiktari = null;
                entry.OrderUrunBilgi.Girilenambalajsaati   = null;
                entry.OrderUrunBilgi.GidecekDoz            = null;
                entry.OrderUrunBilgi.GidecekDozBirim       = "";

                // Device ids must exist in HizmetKalemi.
                if (entry.OrderUrunBilgi.OrderTuru == OrderType.Device)
                {
                    var hizmet = _context.HizmetKalemi.Where(q => q.Id == entry.OrderUrunBilgi.UrunId);

                    if (!hizmet.Any()) {
                        result.ErrorMsg =
                            entry.OrderUrunBilgi.UrunId + " nolu UrunId bulunamadı. OrderTuru :" +
                            entry.OrderUrunBilgi.OrderTuru.GetHashCode();

                        result.Success = false;

                        return new StatusDto<OrderBaseResponseDto>
                        {
                            Result = result
                        };
                    }
                }

                // Treatment ids must be a Tanimlamalar row of group 43 for the current
                // institution. Types other than Device and Treatment get no existence check in
                // this branch.
                if (entry.OrderUrunBilgi.OrderTuru == OrderType.Treatment)
                {
                    var hizmet = _context.Tanimlamalar.Where(t =>
                                         t.SabitKurumId == _currentUser.InstutionId &&
                                         t.Grup == 43 && t.Id == entry.OrderUrunBilgi.UrunId);

                    if (!hizmet.Any()) {
                        result.ErrorMsg =
                            entry.OrderUrunBilgi.UrunId + " nolu UrunId bulunamadı. OrderTuru :" +
                            entry.OrderUrunBilgi.OrderTuru.GetHashCode();

                        result.Success = false;

                        return new StatusDto<OrderBaseResponseDto>
                        {
                            Result = result
                        };
                    }
                }
            }

            #endregion
        }

        #endregion

        #region Sonradan mı eklendi ?

        // Stored as 1 or 0 according to SonradanEklendi for the prescription.
        entry.OrderUrunBilgi.SonradanEklenen = SonradanEklendi(entry.OrderId) ? 1 : 0;

        #endregion
        
        // Dose hours are computed only when the caller sent none, from SonrakiGunIcinSaat and
        // Doz1.
        if (entry.OrderUrunBilgi.Saat == null || !entry.OrderUrunBilgi.Saat.Any())
        {
            entry.OrderUrunBilgi.Saat = GetSaatleriHesapla(entry.OrderUrunBilgi.SonrakiGunIcinSaat, entry.OrderUrunBilgi.Doz1.GetValueOrDefault());
        }

        #region Order Ekle ve Guncelle

        // A missing KayitSiraNo becomes 0, a missing KayitTarihi becomes today, and a null
        // ReceteAyrintiId becomes 0, which selects insert below.
        var insertParam = new OrderInsertParam
        {
            ReceteId         = entry.OrderId,
            OnkayitId        = patientInfo.KayitSiraNo.GetValueOrDefault(),
            ReceteAyrintiId  = entry.OrderUrunBilgi.ReceteAyrintiId.GetValueOrDefault(),
            KayitTarihi      = patientInfo.KayitTarihi ?? DateTime.Today,
            OrderUrunBilgi   = entry.OrderUrunBilgi,
            UrunId           = entry.OrderUrunBilgi.UrunId,
            ProtokolNo       = patientInfo.ProtokolNo
        };

        // A positive ReceteAyrintiId (an edit that passed the earlier checks) updates the row.
        // Otherwise OrderSatirEkle receives insertParam by ref, and the next step reads
        // ReceteAyrintiId back from it as the row id.
        result = insertParam.ReceteAyrintiId > 0
                     ? OrderSatirGuncelle(insertParam)
                     : OrderSatirEkle(ref insertParam);
        
        result.Id = insertParam.ReceteAyrintiId;

        // The seri no, diagnosis and note are written against the main row only when a seri no is
        // present.
        if (!string.IsNullOrEmpty(entry.OrderUrunBilgi.MorReceteSeriNo)) {
            SetRecetebilgileri(insertParam.ReceteAyrintiId, entry.OrderUrunBilgi.MorReceteSeriNo,
                               entry.OrderUrunBilgi.MorReceteTeshis, entry.OrderUrunBilgi.MorReceteAciklama, 5);
        }

        // Companion rows reuse the main row's insertParam with only OrderUrunBilgi swapped, so
        // they share its prescription, patient and date. They go through OrderSatirEkle without
        // the checks applied to the main row.
        if (entry.BirlikteOrderUrunBilgi != null && entry.BirlikteOrderUrunBilgi.Any()) {
            var ilkReceteAyrintiId = insertParam.ReceteAyrintiId;

            foreach (var order in entry.BirlikteOrderUrunBilgi) {
                insertParam.OrderUrunBilgi = order;
                // ReceteAyrintiId is reset to the main row's id before each call, because the
                // by-ref call may have changed it in the previous iteration.
                insertParam.ReceteAyrintiId = ilkReceteAyrintiId;
                var birlikteResult = OrderSatirEkle(ref insertParam);

                // The loop stops at the first failing companion. Rows saved before it stay, and
                // result keeps the main row's Id but reports Success false with that error.
                if (!birlikteResult.Success) {
                    result.ErrorMsg = birlikteResult.ErrorMsg;
                    result.Success = false;
                    break;
                }
            }
        }

        #endregion

        // Only Result is set on the returned StatusDto, including on success.
        return new StatusDto<OrderBaseResponseDto>
        {
            Result = result
        };
    }
}
