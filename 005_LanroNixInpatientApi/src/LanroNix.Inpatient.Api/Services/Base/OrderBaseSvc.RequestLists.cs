/*
 * Supports order requests in four ways: filling in the requesting doctor and admission on bulk
 * requests, building filtered queries for prescriptions, their pending detail lines and
 * admissions, deciding whether an order may be added to an admission, and checking for an active
 * diet record. All methods work through the shared `_context`. The query builder hands back
 * unexecuted `IQueryable`s through `ref` parameters for the caller to compose. The add check and
 * the diet check report failures through `OrderBaseResponseDto` error messages.
 */
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Api.Model.Dto.Base;
using LanroNix.Inpatient.Api.Services.Contracts;
using LanroNix.Inpatient.Ef;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Inpatient.Ef.Entities.Utils;
using Microsoft.EntityFrameworkCore;

namespace LanroNix.Inpatient.Api.Services.Base
{
    public abstract partial class OrderBaseSvc: Disposable
    {
        /// <summary>
        /// For each requested `TopluIstem` id, it joins the detail lines to their prescriptions and
        /// gathers the doctors and admissions behind them. A field is filled only when every line
        /// agrees on one value. Ids with no matching row are skipped.
        /// </summary>
        internal void IsteminDoktorunuVeHastasiniSetEt(List<int> istemNolari)
        {
            foreach (var lTopluIstem in _context.TopluIstem.Where(p=>istemNolari.Contains(p.Id)).ToList())
            {
                if (lTopluIstem != null)
                {
                    var kayitlar = _context.ReceteAyrinti.Join(_context.Recete, ra => ra.ReceteNo, r => r.Id, (ra, r) => new { ra, r })
                        .Where(ra => ra.ra.IstemNo == lTopluIstem.Id)
                        .Select(h => new { h.r.DoktorId, h.r.KayitSiraNo }).ToList();

                    // For example, lines from doctors 5, 5 and 7 give the set {5, 7}, whose count
                    // is 2, so `IsteyenDoktor` stays unchanged. No lines gives a count of 0 and
                    // also leaves it unchanged.
                    var doktorKume = kayitlar.Select(p => p.DoktorId).GroupBy(p => p).Select(p => p.Key).ToList();
                    {
                        if (doktorKume.Count == 1)
                            lTopluIstem.IsteyenDoktor = doktorKume.FirstOrDefault();
                    }

                    var onkayitKume = kayitlar.Select(p => p.KayitSiraNo).GroupBy(p => p).Select(p => p.Key).ToList();
                    {
                        if (onkayitKume.Count == 1)
                            lTopluIstem.OnkayitId = onkayitKume.FirstOrDefault();
                    }

                    // Saving happens inside the loop, so each request is stored separately, and
                    // earlier ones stay saved if a later one fails.
                    _context.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Replaces all three `ref` queries, then narrows them using the input and settings.
        /// Nothing is executed here.
        /// </summary>
        internal void OrderIstemListeleriniGetir(OIstemOlusturGiris giris, ref IQueryable<Recete> recetelerSql, ref IQueryable<ReceteAyrinti> receteAyrintilarSql ,ref IQueryable<Onkayit> onkayitlarSql)
        {
            recetelerSql = _context.Recete.Select(p => p);
            List<OrderStatus> lDurumlar = new() { OrderStatus.DoctorEntered, OrderStatus.AssignedProtocol };
            // Keeps active-order lines that are not yet processed, with null counted as not
            // processed. The order type must be in `OrderIlacTuruKumesi`, `StoktanUygulanacak`
            // must be null or "F", and the status must be DoctorEntered or AssignedProtocol, with
            // null counted as DoctorEntered.
            receteAyrintilarSql = _context.ReceteAyrinti.Where(p => (p.IstemYapildi ?? PharmacyRequestStatus.NotProcessed) == PharmacyRequestStatus.NotProcessed && OrderIlacTuruKumesi.Contains(p.OrderTuru) && p.Turu == (int)ReceteOrder.ACTIVE_ORDER && (p.StoktanUygulanacak == null || p.StoktanUygulanacak == "F") && lDurumlar.Contains(p.Durumu ?? OrderStatus.DoctorEntered)).Select(s => s);
            onkayitlarSql = _context.Onkayit.Select(p => p);

            recetelerSql = recetelerSql.Where(p => p.Id == giris.ReceteNo);
            // When this setting is on, only prescriptions with a `KesinlestirmeTarihi` remain.
            if (_pConstantsSvc.GetProgConstBool("ORDER_KESINLESTIRME_YAPMADAN_ISTEM_YAPAMASIN"))
            {
                recetelerSql = recetelerSql.Where(p => p.KesinlestirmeTarihi != null);
            }

            // "P" drops locked files, with null counted as unlocked. "Y" keeps admissions with no
            // exit date or a Discharged status. Any other value leaves admissions unfiltered.
            if ("P".Equals(giris.YatPol))
            {
                onkayitlarSql = onkayitlarSql.Where(p => (p.DosyaKilitli??0) == 0);
            }
            else if ("Y".Equals(giris.YatPol))
            {
                onkayitlarSql = onkayitlarSql.Where(p => p.CikisTarihi == null || (p.CikisDurumu??HastaCikisDurumu.Unknown) == HastaCikisDurumu.Discharged);
            }
        }

        /// <summary>
        /// Checks run in order: the admission must exist, the user must hold `OrderEkleme`
        /// permission, and then the lock and discharge rules apply only when `fark` is true.
        /// </summary>
        internal OrderBaseResponseDto OrderEkleyebilir(decimal onkayitid)
        {
            var onkayit = _context.Onkayit.Where(x =>
                x.Id == onkayitid).Select(s => new
                    { yprotokolNo = s.YProtokolNo, yatPol = s.YatPol, s.DosyaKilitli, s.CikisDurumu, s.CikisTarihi })
                .FirstOrDefault();

            if (onkayit == null)
                return new OrderBaseResponseDto()
                {
                    Success = false,
                    ErrorMsg = "Önkayıt id bulunamadı."
                };

            if (!_kullaniciSvc.GetOrderIslemYetkisi().Contains(IslemYetkiTuru.OrderEkleme))
                return new OrderBaseResponseDto()
                {
                    Success = false,
                    ErrorMsg = "Order Ekleme Yetkiniz Bulunmamaktadır"
                };

            // `fark` starts true. For "Y" admissions whose `YatisPoliklinik` row has a
            // `FaturaAcmaTarihi` T, it becomes true only once the current time is later than T
            // plus one day. Until then the lock and discharge checks are skipped.
            var fark = true;
            if (onkayit.yatPol == "Y")
            {
                var yatisPOl = _context.YatisPoliklinik.Where(x =>
                    x.ProtokolNo == onkayit.yprotokolNo && x.YatPol == onkayit.yatPol).Select(s => new { s.FaturaAcmaTarihi }).FirstOrDefault();

                if (yatisPOl != null)
                {
                    if (yatisPOl.FaturaAcmaTarihi != null)
                        fark = DateTime.Now > yatisPOl.FaturaAcmaTarihi.Value.AddDays(1);
                }
               
            }

            if (fark)
            {
                if (onkayit.yatPol == "Y")
                {
                    if (onkayit.DosyaKilitli == 1)
                    {
                        if (onkayit.CikisDurumu != null)
                            return new OrderBaseResponseDto()
                            {
                                Success = false,
                                ErrorMsg = "Hasta Taburcu Veya Dosyası Kilitli. İşleminiz İptal Edildi."
                            };
                    }
                }

                // This applies to every admission type: a `DosyaKilitli` value of 1 is rejected.
                if (onkayit.DosyaKilitli == 1)
                {
                    return new OrderBaseResponseDto()
                    {
                        Success = false,
                        ErrorMsg = "Hasta Taburcu Veya Dosyası Kilitli. İşleminiz İptal Edildi."
                    };
                }

                // An inpatient admission with any exit date is rejected.
                if (onkayit.yatPol == "Y")
                {
                    if (onkayit.CikisTarihi != null)
                        return new OrderBaseResponseDto()
                        {
                            Success = false,
                            ErrorMsg = "Hasta Taburcu Veya Dosyası Kilitli. İşleminiz İptal Edildi."
                        };
                }
            }

            return new OrderBaseResponseDto()
            {
                Success = true,
                ErrorMsg = "İşlem Başarılı"
            };

        }

        /// <summary>
        /// With the setting off, it returns true without querying. Otherwise it looks for a diet
        /// record for the admission whose `BitisTarihi` is still the default value. If none exists,
        /// it writes an error into `cevap` and returns false.
        /// </summary>
        internal bool AktifDiyetVarmi<TCevap>(ref TCevap cevap,decimal onkayitSirano) where TCevap : OrderBaseResponseDto, new()
        {
            if (!_pConstantsSvc.GetProgConstBool("ORDER_OLUSTURULURKEN_DIYET_KONTROLET"))
                return true;

            var aktifOrderDiyet = _context.DytYatanDiyetTakip.Any(p =>
                p.BitisTarihi == default && p.OnkayitId == onkayitSirano);
            if (!aktifOrderDiyet)
                cevap = SetHata(ref cevap, "Hastanın Yemek Listesini Giriniz...", false);

            return aktifOrderDiyet;

        }
    }
}
