/*
 * Checks and inserts inpatient order lines against the EF context `_context`. OrderBilgisiKontrol
 * runs the checks the caller lists, in list order, and stops at the first one that fails; the
 * pharmacy-status check reads ReceteAyrinti rows for the order. GecmisOrderKontrolIslem can reject
 * work on old prescriptions. OrderSatirEkle works out a dose, creates the detail row, adds its
 * application details and then runs the EhuKontroluYap check. Along that path it writes the new
 * detail id back into the `ref` parameter.
 */
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Api.Model.Dto.Base;
using LanroNix.Inpatient.Api.Services.Contracts;
using LanroNix.Inpatient.Ef;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Inpatient.Ef.Entities.Utils;

namespace LanroNix.Inpatient.Api.Services.Base;

public abstract partial class OrderBaseSvc : Disposable
{
    /// <summary>
    /// Returns true when any selected detail row is a drug-type order (OrderIlacTuruKumesi) whose
    /// pharmacy request status is Recorded, Received or PharmacyCancel. Each such row passes its
    /// own message to SetHata on `cevap`. An orderAyrintiSirano of 0 or less checks every row of
    /// the order.
    /// </summary>
    internal bool OrderIstemEczanedeIslemGormusmu<TCevap>(ref TCevap cevap, decimal orderSirano, decimal orderAyrintiSirano)
        where TCevap : OrderBaseResponseDto, new()
    {
        var bIslemGormusmu = false;
        var lIstemDurumlar = new List<PharmacyRequestStatus?>
        {
            PharmacyRequestStatus.Recorded,
            PharmacyRequestStatus.Received,
            PharmacyRequestStatus.PharmacyCancel
        };
        // A row picked only because Uygulandi > 0 still sets the flag only if its status is one of
        // the three listed.
        IQueryable<ReceteAyrinti> sorgu = _context.ReceteAyrinti.Where(p => (lIstemDurumlar.Contains(p.IstemYapildi) || p.Uygulandi > 0) && p.ReceteNo == orderSirano);

        if (orderAyrintiSirano > 0)
            sorgu = sorgu.Where(p => p.Id == orderAyrintiSirano);

        // ToList runs the projected query once, before the loop, so the loop works on values in
        // memory.
        foreach (ReceteAyrintiIslemDurumu<PharmacyRequestStatus?, int?, OrderType?> order in sorgu.Select(p => new ReceteAyrintiIslemDurumu<PharmacyRequestStatus?, int?, OrderType?>(p.IstemYapildi, p.Uygulandi, p.OrderTuru)).ToList())
        {
            if (OrderIlacTuruKumesi.Contains(order.OrderTuru))
            {
                if (PharmacyRequestStatus.Recorded.Equals(order.IstemYapildi))
                {
                    bIslemGormusmu = true;
                    cevap = SetHata(ref cevap, $"Orderlarin Eczaneden İstemi Yapilmiş{Environment.NewLine}İşleminiz İptal Ediliyor...");
                }

                if (PharmacyRequestStatus.Received.Equals(order.IstemYapildi))
                {
                    bIslemGormusmu = true;
                    cevap = SetHata(ref cevap, $"Order Eczane Tarafindan Kabul Gormuş{Environment.NewLine}İşleminiz İptal Ediliyor...");
                }

                if (PharmacyRequestStatus.PharmacyCancel.Equals(order.IstemYapildi))
                {
                    bIslemGormusmu = true;
                    cevap = SetHata(ref cevap, $"Urun İstemi Eczane Tarafından İptal Edildi.{Environment.NewLine}İşleminiz İptal Ediliyor...");
                }
            }
        }

        return bIslemGormusmu;
    }

    /// <summary>
    /// Runs the checks in the order of `kontroller` and returns the first one that fails, or None
    /// if all pass or the list is empty. A check can fail on a true or a false result. AktifDiyet
    /// fails when there is no active diet, OnaylanmamisOrder when ApproveDate is null, and
    /// TahsilatluOrder when a bill detail id is above 0. A null VisitId or SubDepartmentId is sent
    /// as 0.
    /// </summary>
    internal OrderKontrolSonuc OrderBilgisiKontrol<TOrder, TCevap>(ref TCevap cevap, List<OrderKontrolSonuc> kontroller, TOrder order, DateTime kayitTarihi)
        where TOrder : BaseorderDto
        where TCevap : OrderBaseResponseDto, new()
    {
        foreach (OrderKontrolSonuc kontrol in kontroller)
        {
            switch (kontrol)
            {
                case OrderKontrolSonuc.IslenmemisOrder:
                    if (IslenmemisOrderVarmi(ref cevap, order.VisitId ?? 0, kayitTarihi))
                        return OrderKontrolSonuc.IslenmemisOrder;
                    break;
                case OrderKontrolSonuc.AktifDiyet:
                    if (!AktifDiyetVarmi(ref cevap, order.VisitId ?? 0))
                        return OrderKontrolSonuc.AktifDiyet;
                    break;
                case OrderKontrolSonuc.EczaneISlemGormus:
                    if (OrderIstemEczanedeIslemGormusmu(ref cevap, order.OrderId, order.OrderDetailId))
                        return OrderKontrolSonuc.EczaneISlemGormus;
                    break;
                case OrderKontrolSonuc.OrderOnayli:
                    if (OrderOnayKontrol(order.OrderId))
                        return OrderKontrolSonuc.OrderOnayli;
                    break;
                case OrderKontrolSonuc.OnaylanmamisOrder:
                    if (!order.ApproveDate.HasValue)
                        return OrderKontrolSonuc.OnaylanmamisOrder;
                    break;
                case OrderKontrolSonuc.Kayitli:
                    if (KayitliOrderVarmi(ref cevap, order.VisitId ?? 0, kayitTarihi))
                        return OrderKontrolSonuc.Kayitli;
                    break;
                case OrderKontrolSonuc.BugunKayitlimi:
                    // Compares calendar days only, so an order created at any time today returns
                    // BugunKayitlimi.
                    if (order.OrderDate.Date == DateTime.Today.Date)
                        return OrderKontrolSonuc.BugunKayitlimi;
                    break;
                case OrderKontrolSonuc.ServisTarafindanUygulanmamisorderVarmi:
                    if (ServiseGoreUygulanmamisOrderVarmi(ref cevap, order.SubDepartmentId ?? 0))
                        return OrderKontrolSonuc.ServisTarafindanUygulanmamisorderVarmi;
                    break;
                case OrderKontrolSonuc.TahsilatluOrder:
                    if (order.OrderBillDetailId > 0)
                        return OrderKontrolSonuc.TahsilatluOrder;
                    break;
            }
        }

        return OrderKontrolSonuc.None;
    }

    /// <summary>
    /// True when at least one TpnOrderAyrinti row points at this prescription.
    /// </summary>
    internal bool TpnOrder(decimal receteId) => _context.TpnOrderAyrinti.Any(p => p.ReceteNo == receteId);

    /// <summary>
    /// Only when the program constant is set, it rejects a prescription recorded before yesterday.
    /// If today is day 15, `dun` is day 14: a record from day 13 fails and one from day 14 passes.
    /// A missing prescription, or a disabled constant, gives success.
    /// </summary>
    internal OrderBaseResponseDto GecmisOrderKontrolIslem(decimal aReceteId)
    {
        if (_pConstantsSvc.GetProgConstBool("GECMIS_ORDERLERIN_ISTEMI_YAPILMASIN"))
        {
            var orderReg = _context.Recete.Where(x => x.Id == aReceteId).Select(s => new
            {
                KayitTarihi = s.KayitTarihi
            }).FirstOrDefault();

            if (orderReg != null)
            {
                DateTime dun = DateTime.Today.Date.AddDays(-1).Date;

                // `.Value` throws if the prescription exists but its KayitTarihi is null.
                var receteKayitTarihi = orderReg.KayitTarihi.Value;

                if (receteKayitTarihi.Date < dun)
                {
                    return new OrderBaseResponseDto
                    {
                        Success = false,
                        ErrorMsg = "Eski tarihli order için işlem yapamazsınız."
                    };
                }
            }
        }

        return new OrderBaseResponseDto
        {
            Success = true,
            ErrorMsg = "İşlem Başarılı"
        };
    }

    internal OrderBaseResponseDto OrderSatirEkle(ref OrderInsertParam param)
    {
        var sonuc = new OrderBaseResponseDto
        {
            Success = true
        };

        var istemNo = 0;
        var receteAyrintiId = 0;
        // The request number is looked up only for approved-end products; otherwise 0 is passed
        // on.
        if (param.OrderUrunBilgi.OnayliBitis)
            istemNo = GetIstemNoIslem(param.OnkayitId, param.UrunId);
        // Dose is Doz2 divided by BirimAdeti, times 20, with a BirimAdeti of 0 treated as 1. For
        // example, Doz2 10 and BirimAdeti 5 give 10 / 5 * 20 = 40.
        float doz = param.OrderUrunBilgi.Doz2.GetValueOrDefault() / (param.OrderUrunBilgi != null && param.OrderUrunBilgi.BirimAdeti != 0 ? param.OrderUrunBilgi.BirimAdeti : 1) * 20;
        // Morphine-type products are refused here, before any row is created.
        if (RecipeType.Morphine == param.OrderUrunBilgi.ReceteTuru)
            return new OrderBaseResponseDto
            {
                Success = false,
                ErrorMsg = "Bu Ürün İçin Mor Reçete Girilmeli."
            };

        // The returned id of the new detail row is stored in `param` so that the later steps and
        // the caller refer to it.
        receteAyrintiId = Create2IstemNoReceteAyrinti(param.ReceteId, param.OrderUrunBilgi, doz, istemNo, param.ReceteAyrintiId, false, param.UstReceteAyrintiNo);
        param.ReceteAyrintiId = receteAyrintiId;

        var zamanAraligi = 0;
        if (param.OrderUrunBilgi.DozZamanAraligi > 0)
        {
            // A DozZamanTur of 1 multiplies the interval by 60, so 8 becomes 480. Any other type
            // keeps the value as given, and a missing or non-positive interval stays 0.
            zamanAraligi = param.OrderUrunBilgi.DozZamanTur == 1 ? (60 * param.OrderUrunBilgi.DozZamanAraligi.Value) : param.OrderUrunBilgi.DozZamanAraligi.Value;
        }

        OrderUygulamaAyrintilariEkle(ref param, receteAyrintiId, zamanAraligi);
        // Set again because OrderUygulamaAyrintilariEkle takes `param` by `ref` and could change
        // this field.
        param.ReceteAyrintiId = receteAyrintiId;

        // Built after the id is written back, so the check refers to the new detail row. Null
        // antibiotic approval and therapy types become 0.
        DtoEhuKontrol ehuKontrol = new()
        {
            UrunId = param.UrunId,
            AntibiyotikIlac = param.OrderUrunBilgi.AntibiyotikIlac,
            AntibiyotikTedaviOnayTuru = param.OrderUrunBilgi.AntibiyotikTedaviOnayTuru ?? 0,
            AntibiyotikUyariGun = param.OrderUrunBilgi.AntibiyotikUyariGun,
            OrderTuru = param.OrderUrunBilgi.OrderTuru,
            ProfilaksiUygulanabilir = param.OrderUrunBilgi.ProfilaksiUygulanabilir,
            ReceteAyrintiId = param.ReceteAyrintiId,
            OnkayitSiraNo = param.OnkayitId,
            ProtokolNo = param.ProtokolNo,
            UrunAdi = param.OrderUrunBilgi.UrunAdi,
            SonAyrintiNo = param.SonAyrintiNo,
            AntibiyotikTedaviTuru = param.OrderUrunBilgi.AntibiyotikTedaviTuru ?? 0
        };
        // When EhuKontroluYap returns true, the `sonuc` it was given by `ref` is returned.
        // Otherwise a fresh success response is returned.
        if (EhuKontroluYap(ref sonuc, ehuKontrol))
            return sonuc;
        return new OrderBaseResponseDto
        {
            Success = true
        };
    }
}
