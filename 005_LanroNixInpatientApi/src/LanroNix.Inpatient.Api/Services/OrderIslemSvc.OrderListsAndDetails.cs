// The order jobs whose only code was written for another data model (OrderIslemSvc.*.LeftOut.cs)
// or nowhere, written against the RECETE / RECETE_AYRINTI /
// ORDER_UYGULAMA_AYRINTI / ORDER_SABLON entities; the wrappers of OrderIslemSvc.Operations.cs call them.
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

namespace LanroNix.Inpatient.Api.Services;

public partial class OrderIslemSvc : OrderBaseSvc, IOrderIslemSvc
{
    /// <summary>Ürün adı ve barkodu ilaç tablosundan (ECZ_URUN_KAYIT) gelen order satırı türleri.</summary>
    private List<OrderType?> IlacSatiriTurleri => OrderIlacTuruKumesi.Append(OrderType.Drug).ToList();

    /// <summary>
    /// Order'a ürün eklenmeden önceki kontroller: order var mı, kesinleştirilmiş mi, TPN mi, hasta dosyası açık ve
    /// kullanıcının order ekleme yetkisi var mı, eski tarihli mi.
    /// </summary>
    private async Task<StatusDto<OrderBaseResponseDto>> OrderUrunEklemeKontrol(decimal orderId)
    {
        // Only the visit number and the finalization date are read. The checks run in a fixed
        // order and each one returns at once, so the first failing check sets the message the
        // caller sees: the row must exist, must not be finalized, must not be a TPN order, must
        // pass OrderEkleyebilir, and then GecmisOrderKontrolIslem decides.
        var recete = await _context.Recete.Where(x => x.Id == orderId)
            .Select(s => new { s.KayitSiraNo, s.KesinlestirmeTarihi }).FirstOrDefaultAsync();
        // An unknown id gives Success false with only ErrorMsg set and no warning flag.
        if (recete is null)
            return new() { Result = new OrderBaseResponseDto { Success = false, ErrorMsg = "Reçete id bulunamadı" } };

        // A finalized order sets both ErrorMsg and the Warning flag with WarningMessage, so a
        // caller that reads either field sees the refusal.
        if (recete.KesinlestirmeTarihi != null)
            return new()
            {
                Result = new OrderBaseResponseDto
                {
                    Success = false, Warning = true,
                    ErrorMsg = "Kesinleştirilmiş order değiştirilemez.",
                    WarningMessage = "Kesinleştirilmiş order değiştirilemez."
                }
            };

        // TpnOrder is asked again by order id, as a separate lookup after the order row has been
        // read.
        if (TpnOrder(orderId))
            return new() { Result = new OrderBaseResponseDto { Success = false, ErrorMsg = "TPN Order üzerinde işlem yapamazsınız." } };

        // KayitSiraNo is nullable, and a null value reaches OrderEkleyebilir as visit 0. A failed
        // permission result is passed back unchanged as the Result.
        var result = OrderEkleyebilir(recete.KayitSiraNo.GetValueOrDefault());
        if (!result.Success)
            return new() { Result = result };

        // Once the earlier checks pass, the outcome rests entirely on GecmisOrderKontrolIslem. Its
        // response object becomes the Result as it is, success or warning.
        return new() { Result = GecmisOrderKontrolIslem(orderId) };
    }

    /// <summary>
    /// Hastanın (önkayıt) order listesi. allOrders: ilaç/malzeme reçeteleri dahil tüm reçeteler; değilse yalnız
    /// orderlar. autoCreate: bugün için order yoksa bir order kaydı açar.
    /// </summary>
    private async Task<StatusDto<IEnumerable<PatientOrderListDto>>> HastaOrderListesi(decimal registrationOrderNumber, bool autoCreate, bool allOrders)
    {
        // The decimal number is cast to int, so any fraction is dropped. For example, 1234.0
        // becomes visit 1234.
        var visitId = (int)registrationOrderNumber;
        // receteler stays a query and is not yet a list. AnyAsync and the later ToListAsync each
        // run it against the database, so rows saved by ReceteOtoKayit in between are picked up by
        // the list.
        var receteler = _context.Recete.Where(r => r.KayitSiraNo == visitId);
        // Without allOrders, only rows marked IlacMalzeme.Order are kept; drug and material
        // prescriptions are dropped. The same filter also governs the auto-create check below.
        if (!allOrders)
            receteler = receteler.Where(r => r.IlacMalzeme == IlacMalzeme.Order);

        // A new order is made only when no kept row is dated today or later, with DateTime.Today
        // meaning local midnight. With allOrders on, a drug or material prescription made today is
        // enough to skip auto-creation.
        if (autoCreate && !await receteler.AnyAsync(r => r.KayitTarihi >= DateTime.Today))
        {
            // When the user may not add an order, the method returns an empty list. The visit's
            // existing orders are not returned in that case either.
            if (!OrderEkleyebilir(visitId).Success)
                return new() { Result = new List<PatientOrderListDto>() };
            // The order is created before the list query runs, so the new row appears at the top
            // of the result.
            ReceteOtoKayit(visitId);
        }

        // The user, sub-department and doctor are left-joined, so an order whose referenced row is
        // missing still appears, with a null name. The rows are sorted newest first by record
        // date.
        var list = await (from r in receteler
                          join k in _context.Kullanicilar on (int?)r.IstemYapanId equals k.Id into kj
                          from k in kj.DefaultIfEmpty()
                          join sa in _context.ServisAlt on r.ServisAltId equals sa.Id into saj
                          from sa in saj.DefaultIfEmpty()
                          join d in _context.DoktorBilgileri on r.DoktorId equals d.Id into dj
                          from d in dj.DefaultIfEmpty()
                          orderby r.KayitTarihi descending
                          select new PatientOrderListDto
                          {
                              // An empty note string counts the same as null for HasNote. Done and
                              // ApproveDate both come from the finalization date.
                              Id = r.Id,
                              RecordDate = r.KayitTarihi,
                              RecordedBy = k.FullName,
                              RecordedUserId = r.IstemYapanId,
                              SubDepartmentName = sa.ServisAdi,
                              SubDepartmentId = r.ServisAltId,
                              DoctorName = d.Adsoyad,
                              DoctorId = r.DoktorId,
                              HasNote = r.ReceteNotu != null && r.ReceteNotu != "",
                              PrescriptionNote = r.ReceteNotu,
                              Done = r.KesinlestirmeTarihi != null,
                              ApproveDate = r.KesinlestirmeTarihi,
                              IntensiveCareType = sa.YogunBakimTipi,
                          }).ToListAsync();

        // These flags are worked out in memory after the query. Each order costs a separate
        // TpnOrder lookup, and, where both ids are set, a GetKullaniciDoktorSiraNo lookup.
        foreach (var order in list)
        {
            order.IsTpnOrder = TpnOrder(order.Id);
            // IsOrderedByDoctor is true only when the recording user maps to the same doctor
            // number as the order's doctor. A missing doctor id or user id always gives false.
            order.IsOrderedByDoctor = order.DoctorId != null && order.RecordedUserId != null &&
                                      GetKullaniciDoktorSiraNo(order.RecordedUserId.Value) == order.DoctorId;
            // Only orders recorded today or later are marked Active = 1. For example, an order
            // from yesterday 23:59 gets 0.
            order.Active = order.RecordDate >= DateTime.Today ? 1 : 0;
        }

        return new() { Result = list };
    }

    /// <summary>
    /// This shared projection serves both OrderAyrintiGetir and OrderAyrintiListesi. The inner join
    /// to Recete drops any detail row without its order. IlacKodu is matched against three tables
    /// at once (drug products, service items, definitions), and OrderTuru decides which match
    /// supplies the name.
    /// </summary>
    private IQueryable<OrderDetailDto> OrderAyrintiSorgusu(IQueryable<ReceteAyrinti> ayrintilar) =>
        from ra in ayrintilar
        join r in _context.Recete on ra.ReceteNo equals r.Id
        join u in _context.EczUrunKayit on ra.IlacKodu equals u.Id into uj
        from u in uj.DefaultIfEmpty()
        join h in _context.HizmetKalemi on ra.IlacKodu equals h.Id into hj
        from h in hj.DefaultIfEmpty()
        join t in _context.Tanimlamalar on ra.IlacKodu equals t.Id into tj
        from t in tj.DefaultIfEmpty()
        join k in _context.Kullanicilar on (int?)ra.IstemYapan equals k.Id into kj
        from k in kj.DefaultIfEmpty()
        join dp in _context.EczDepolar on ra.DepoNo equals dp.Id into dpj
        from dp in dpj.DefaultIfEmpty()
        let ilacSatiri = IlacSatiriTurleri.Contains(ra.OrderTuru)
        select new OrderDetailDto
        {
            // OrderName comes from the drug product for drug-type rows, from the definition's
            // Aciklama for Treatment, and from the service item otherwise. The "T" flags are true
            // only for exactly "T", so null counts as false. Doses joins the two values, so V1 = 2
            // and V2 = 3 give "2 x 3". FinishNote repeats the status-change note only when Bitti
            // is "T".
            Id = ra.Id,
            VisitId = r.KayitSiraNo,
            PatientId = r.KimlikId,
            OrderId = ra.ReceteNo,
            OrderRecordDate = r.KayitTarihi,
            OrderName = ilacSatiri ? u.UrunAdi
                : ra.OrderTuru == OrderType.Treatment ? t.Aciklama
                : h.TetkikIsmi,
            DrugName = ilacSatiri ? u.UrunAdi : null,
            HasDetailNote = ra.Aciklama != null && ra.Aciklama != "",
            OrderDetailNote = ra.Aciklama,
            HasOrderDetailCancelNote = ra.DurumDegistirmeNotu != null && ra.DurumDegistirmeNotu != "",
            OrderDetailCancelNote = ra.DurumDegistirmeNotu,
            RecordDate = ra.KayitTarihi,
            UserId = ra.IstemYapan,
            UserName = k.FullName,
            WareHouse = dp.DepoAdi,
            WareHouseId = ra.DepoNo,
            FinishableByUser = ra.OnayliBitis == "T",
            Dose1 = ra.V1,
            Dose2 = (decimal?)ra.V2,
            Doses = ra.V1 + " x " + ra.V2,
            ApplyiedDose = ra.Uygulandi,
            RequestId = ra.IstemNo,
            DrugCode = ra.IlacKodu,
            OrderType = ra.OrderTuru,
            AntibioticThreatmentType = ra.AntibiyotikTedaviTuru,
            PharmacyRequestStatus = ra.IstemYapildi,
            OrderStatus = ra.Durumu,
            IfNeeded = ra.LuzumuHalinde == "T",
            FromWareHouse = ra.StoktanUygulanacak == "T",
            CvOrder = ra.CvOrder == "T",
            ParentOrderDetailId = ra.UstReceteAyrintiNo,
            BarcodeNo = ilacSatiri ? u.BarkodNo : null,
            FinishNote = ra.Bitti == "T" ? ra.DurumDegistirmeNotu : null,
            IsPostOpOrder = ra.AmeliyatSonrasiOrder == "T",
        };

    /// <summary>Bir order satırı (RECETE_AYRINTI).</summary>
    private async Task<StatusDto<OrderDetailDto>> OrderAyrintiGetir(decimal id) =>
        new() { Result = await OrderAyrintiSorgusu(_context.ReceteAyrinti.Where(ra => ra.Id == (int)id)).FirstOrDefaultAsync() };

    /// <summary>Bir orderın satırları, eklenme sırasıyla.</summary>
    private async Task<StatusDto<IEnumerable<OrderDetailDto>>> OrderAyrintiListesi(decimal recipeId) =>
        new()
        {
            Result = await OrderAyrintiSorgusu(_context.ReceteAyrinti.Where(ra => ra.ReceteNo == (int)recipeId))
                .OrderBy(o => o.Id).ToListAsync()
        };

    /// <summary>Bir order satırının uygulamaları (ORDER_UYGULAMA_AYRINTI), planlama saatine göre.</summary>
    private async Task<StatusDto<IEnumerable<OrderApplyDetailDto>>> OrderUygulamaAyrintiListesi(decimal recipeDetailId)
    {
        // The application rows are inner-joined to their detail row and order, so an application
        // whose detail or order is missing is left out. The applying user is optional. Rows are
        // sorted by planned time.
        var list = await (from oua in _context.OrderUygulamaAyrinti.Where(o => o.OrderHizmetId == (int)recipeDetailId)
                          join ra in _context.ReceteAyrinti on oua.OrderHizmetId equals ra.Id
                          join r in _context.Recete on ra.ReceteNo equals r.Id
                          join k in _context.Kullanicilar on (int?)oua.UygulayanId equals k.Id into kj
                          from k in kj.DefaultIfEmpty()
                          orderby oua.PlanlamaSaati
                          select new OrderApplyDetailDto
                          {
                              // A null ProtokolNo, KayitSiraNo, V1 or V2 becomes 0 in the numeric
                              // fields. PrescriptionDetailId always equals OrderedServiceId,
                              // because the join uses that column.
                              Id = oua.Id,
                              OrderedServiceId = oua.OrderHizmetId,
                              ScheduleTime = oua.PlanlamaSaati,
                              PrescriptionId = oua.ReceteNo,
                              Result = oua.Sonuc,
                              StockId = oua.StokKodu,
                              ApplyTime = oua.UygulamaSaati,
                              AppliedById = oua.UygulayanId,
                              BillDetailId = oua.YuklenenSiraNo,
                              AppliedBy = k.FullName,
                              Status = oua.Durumu,
                              PrescriptionDetailId = ra.Id,
                              PatientClass = r.YatPol,
                              ProtocolNo = r.ProtokolNo ?? 0,
                              VisitId = r.KayitSiraNo ?? 0,
                              Dose1 = ra.V1 ?? 0,
                              Dose2 = (decimal)(ra.V2 ?? 0),
                              Doses = ra.V1 + " x " + ra.V2,
                              RecordDate = ra.KayitTarihi,
                              OrderType = ra.OrderTuru,
                          }).ToListAsync();
        // The time text is formatted in memory with the current culture's short time pattern. A
        // null planned time leaves the text null.
        foreach (var item in list)
            item.ScheduleTimeStr = item.ScheduleTime?.ToShortTimeString();

        var status = new StatusDto<IEnumerable<OrderApplyDetailDto>> { Result = list };
        // An empty result still comes back with an empty list as Result, not null, and only the
        // Msg text tells the caller that nothing was found.
        if (list.Count == 0)
            status.Msg = "Kayit bulunamadi";
        return status;
    }

    /// <summary>
    /// Uygulama iptali: uygulanmış bir order uygulamasını (ORDER_UYGULAMA_AYRINTI) uygulanmamış durumuna döndürür,
    /// faturaya yüklenen satırını siler, satırın uygulama sayısını düşürür ve bir IPTAL hareketi yazar.
    /// </summary>
    private async Task<StatusDto<OrderBaseResponseDto>> OrderUygulamaIptal(ApplyCancelEntry entry)
    {
        // cevap is passed by ref to SetHata and the other helpers. Whatever they write into it is
        // what the caller receives as Result.
        var cevap = new OrderBaseResponseDto();
        // The detail id from the entry is cast to int before the lookup.
        var uygulama = await _context.OrderUygulamaAyrinti.FirstOrDefaultAsync(x => x.Id == (int)entry.DetailId);
        if (uygulama is null)
            return new() { Result = SetHata(ref cevap, "Order Uygulama Ayrıntı Bulunamadı.") };

        // An application counts as applied when any one sign is present: an application time, a
        // billed line number above 0, or one of three statuses. For example, status OPEN with
        // YuklenenSiraNo 5 still counts as applied.
        var uygulanmis = uygulama.UygulamaSaati != null || uygulama.YuklenenSiraNo > 0 ||
                         uygulama.Durumu is OrderStatus.Yuklendi or OrderStatus.Tamamlandi or OrderStatus.Applied;
        if (!uygulanmis)
            return new() { Result = SetHata(ref cevap, "Uygulama yapılmamış. İptal edilemez.") };

        // When OrderGeriIadeEczKabulGormusmu returns true, the method stops and returns cevap as
        // that call left it. Nothing has been changed at that point.
        if (OrderGeriIadeEczKabulGormusmu(ref cevap, uygulama.Id))
            return new() { Result = cevap };

        // The billed line is deleted using the number still stored on the application. This must
        // happen before the reset below sets that number to 0.
        if (uygulama.YuklenenSiraNo > 0)
            YuklenenSatirSil((decimal)uygulama.YuklenenSiraNo);

        // Clearing the time, the applier, the billed line and the status makes the application
        // look unapplied to the check above. A second cancel of the same row is therefore refused.
        uygulama.UygulamaSaati = null;
        uygulama.UygulayanId = null;
        uygulama.YuklenenSiraNo = 0;
        uygulama.Durumu = OrderStatus.OPEN;

        // The detail row is looked up through OrderHizmetId. If it is missing, the application is
        // still reset and saved.
        var ayrinti = await _context.ReceteAyrinti.FirstOrDefaultAsync(x => x.Id == uygulama.OrderHizmetId);
        if (ayrinti != null)
        {
            // The counter never goes below 0: 1 becomes 0, and 0 stays 0. The detail status is set
            // to OPEN even when other applications of the row remain applied.
            if (ayrinti.Uygulandi > 0)
                ayrinti.Uygulandi--;
            ayrinti.Durumu = OrderStatus.OPEN;
        }
        // The reset of the application and the detail row is committed before the movement is
        // written. A failure in OrderHareketKaydet does not undo it.
        _context.SaveChanges();

        // An IPTAL movement is written for the cancelled application, and its outcome becomes the
        // response's Success.
        var hareket = OrderHareketKaydet(new OrderApplicationMovementDto
        {
            HareketTuru = OrderUygulamaHareketTuru.IPTAL,
            OrderUygulamaAyrintiSirano = uygulama.Id,
            Aciklama = "Uygulama iptal edildi."
        });
        cevap.Success = hareket.Success;
        // The id returned is that of the application row, not of the detail row.
        cevap.Id = uygulama.Id;
        return new() { Result = cevap };
    }

    /// <summary>Doktorun (doctorId; 0: kullanıcının) gösterim şekline göre aktif order şablonları.</summary>
    private async Task<StatusDto<IEnumerable<OrderTemplateListDto>>> OrderSablonListesi(TemplateListEntry entry)
    {
        // A DoctorId above 0 is used as given. Otherwise the current user's doctor number is
        // looked up, and that number decides which doctor-specific templates appear.
        var doktor = entry.DoctorId > 0 ? entry.DoctorId : GetKullaniciDoktorSiraNo(_currentUser.UserId);
        // A template with a null Aktif counts as active. Templates with no doctor (null or 0) are
        // shared and listed for every doctor. Only templates whose display type matches the entry
        // are returned, sorted by Tanim.
        var list = await (from s in _context.OrderSablon
                          where (s.Aktif ?? 1) == 1 && s.GosterimSekli == entry.ImpressionsType &&
                                (s.Doktor == doktor || s.Doktor == null || s.Doktor == 0)
                          join d in _context.DoktorBilgileri on s.Doktor equals d.Id into dj
                          from d in dj.DefaultIfEmpty()
                          join k in _context.Kullanicilar on s.IslemYapan equals k.Id into kj
                          from k in kj.DefaultIfEmpty()
                          orderby s.Tanim
                          select new OrderTemplateListDto
                          {
                              Id = s.Id,
                              TransactionDate = s.IslemTarihi,
                              Definition = s.Tanim,
                              Explanation = s.Aciklama,
                              DoctorId = s.Doktor,
                              TransacterId = s.IslemYapan,
                              ImpressionsType = s.GosterimSekli,
                              DoctorName = d.Adsoyad,
                              Transacter = k.FullName,
                          }).ToListAsync();
        return new() { Result = list };
    }

    /// <summary>
    /// Bir şablonun satırları, order ürün bilgisi olarak (ApplyTemplate onları AddDose ile ekler): AddTemplateDetail'in
    /// yazdığı alanların tersi.
    /// </summary>
    private async Task<StatusDto<IEnumerable<OrderUrunBilgi>>> OrderSablonOrderListesi(int templateId)
    {
        // The database query returns raw rows. The mapping is done in memory afterwards, so that
        // the string split and the defaults below run in C#. Drug rows take their name and code
        // from the product table; all other rows take them from the service item.
        var rows = await (from d in _context.OrderSablonDetay.Where(x => x.UstId == templateId)
                          join u in _context.EczUrunKayit on d.HizmetKodu equals u.Id into uj
                          from u in uj.DefaultIfEmpty()
                          join h in _context.HizmetKalemi on d.HizmetKodu equals h.Id into hj
                          from h in hj.DefaultIfEmpty()
                          orderby d.Id
                          select new
                          {
                              d,
                              UrunAdi = d.OrderTuru == OrderType.Drug ? u.UrunAdi : h.TetkikIsmi,
                              UrunKodu = d.OrderTuru == OrderType.Drug ? u.UrunKodu : h.KodAra,
                              u.BarkodNo, u.Birimi, u.ReceteTuru, u.OnayliBitis, u.EtkenMadde
                          })
            .ToListAsync();

        // Product fields such as barcode, unit, active ingredient and prescription type are kept
        // only for Drug rows and set to null for the rest. Saat is parsed from the stored hours:
        // ";08:00,14:00," loses its leading ';' and splits into ["08:00", "14:00"], and null gives
        // an empty list. StoktanUygulanacak is "T" only when ServisStokId is above 0. A missing
        // order type falls back to Drug, and a missing LuzumuHalinde falls back to "F".
        var list = rows.Select(x => new OrderUrunBilgi
        {
            SablonDetayId = x.d.Id,
            SablonUstId = x.d.UstId,
            SablonDetayUstId = x.d.Ustsablondetayid,
            UrunId = x.d.HizmetKodu,
            UrunAdi = x.UrunAdi,
            UrunKodu = x.UrunKodu,
            BarkodNo = x.d.OrderTuru == OrderType.Drug ? x.BarkodNo : null,
            Birimi = x.d.OrderTuru == OrderType.Drug ? x.Birimi : null,
            EtkenMadde = x.d.OrderTuru == OrderType.Drug ? x.EtkenMadde : null,
            ReceteTuru = x.d.OrderTuru == OrderType.Drug ? x.ReceteTuru : null,
            OnayliBitis = x.d.OrderTuru == OrderType.Drug && x.OnayliBitis == "T",
            OrderTuru = x.d.OrderTuru ?? OrderType.Drug,
            Aciklama = x.d.Aciklama,
            AcTok = x.d.Actok,
            BitecegiSure = x.d.BitecegiSure,
            DakikadaGidecekMiktar = x.d.DakikadaGidecekMiktar,
            DepoNo = x.d.DepoNo,
            GozBilgisi = x.d.GozBilgisi,
            KullanimSekli = x.d.KullanimSekli,
            CvOrder = x.d.CvOrder == "T",
            Kutu = x.d.Kutu,
            Saat = (x.d.Saatler ?? "").TrimStart(';').Split(',', StringSplitOptions.RemoveEmptyEntries).ToList(),
            SonrakiGunOtele = x.d.SonrakiGuneAt,
            TedaviZamaniGecmis = x.d.TedaviZamaniGectiYap == 1,
            Doz1 = x.d.V1,
            Doz2 = x.d.V2,
            GidecekDoz = x.d.Gidecekdoz,
            GidecekDozBirim = x.d.Gidecekdozbirim,
            Girilenambalajmiktari = x.d.Girilenambalajmiktari,
            Girilenambalajsaati = x.d.Girilenambalajsaati,
            DozZamanTur = x.d.DozZamanTur,
            DozZamanAraligi = x.d.DozZamanAraligi,
            ServisStokSiraNo = x.d.ServisStokId,
            StoktanUygulanacak = x.d.ServisStokId > 0 ? "T" : "F",
            LuzumuHalinde = x.d.LuzumuHalinde ?? "F",
            SonrakiGunIcinSaat = DateTime.Today,
            BirimAdeti = 1,
        }).ToList();
        return new() { Result = list };
    }

    /// <summary>
    /// Order çoğaltma öncesi sorular: çoğaltılacak orderdaki lüzumu halinde verilen ilaçlar ve antibiyotik tedavileri
    /// (çoğaltmada cevaplanmaları gerekir), ve çoğaltmanın yapılabilirliği.
    /// </summary>
    private async Task<StatusDto<OrderDuplicateQuestionResponse>> OrderCogaltmaSoru(OrderDuplicateQuestionEntry entry)
    {
        // Three checks run first, in this order, and the first one to fail ends the call through
        // SetHata: the add permission for the visit, the ORDER_COGALTMA_AKTIF constant, and the
        // presence of the order.
        var cevap = new OrderDuplicateQuestionResponse();

        var ekleyebilir = OrderEkleyebilir(entry.VisitId);
        if (!ekleyebilir.Success)
            return new() { Result = SetHata(ref cevap, ekleyebilir.ErrorMsg) };

        // The constant defaults to false, so when it is not set at all, duplication is refused.
        if (!_pConstantsSvc.GetProgConstBool("ORDER_COGALTMA_AKTIF", false))
            return new()
            {
                Result = SetHata(ref cevap,
                    "Order çoğaltma işlemi yönetim tarafından yasaklanmıştır. Çoğaltma yapamazsınız.")
            };

        var order = OrderBilgisiGetir(entry.OrderId);
        if (order is null)
            return new() { Result = SetHata(ref cevap, "Order Bilgisi Bulunamadı.") };

        // Only top-level rows are read, those with no UstReceteAyrintiNo. The product join is
        // optional, so a non-drug row has a null product name and a null antibiotic flag, and
        // raises no antibiotic question.
        var satirlar = await (from ra in _context.ReceteAyrinti.Where(x => x.ReceteNo == entry.OrderId && x.UstReceteAyrintiNo == null)
                              join u in _context.EczUrunKayit on ra.IlacKodu equals u.Id into uj
                              from u in uj.DefaultIfEmpty()
                              select new { ra.Id, ra.IlacKodu, ra.LuzumuHalinde, ra.AntibiyotikTedaviTuru, u.UrunAdi, u.Antibiyotik })
            .ToListAsync();

        // A single row can add a question to both lists when it is both an as-needed drug and an
        // antibiotic.
        foreach (var satir in satirlar)
        {
            if (satir.LuzumuHalinde == "T")
                cevap.InCaseOfNeeds.Add(new InCaseOfNeed { Id = satir.Id, Question = $"{satir.UrunAdi}: lüzumu halinde verilsin mi?" });
            if (satir.Antibiyotik == "T")
                cevap.AntibioticTreatments.Add(new AntibioticTreatment
                {
                    Id = satir.Id, Question = $"{satir.UrunAdi}: antibiyotik tedavisi devam etsin mi?",
                    AntibioticTreatmentType = (AntibiyotikTedaviTuru)(satir.AntibiyotikTedaviTuru ?? 0)
                });
        }

        // Success is true whether or not there are questions. CheckQuestions tells the caller
        // whether answers must be collected before duplicating.
        cevap.CheckQuestions = cevap.InCaseOfNeeds.Count > 0 || cevap.AntibioticTreatments.Count > 0;
        cevap.Success = true;
        cevap.Id = entry.OrderId;
        return new() { Result = cevap };
    }
    /// <summary>
    /// Bir tabelanın (TABELA) ilaçları (TABELA_ORDER), işlemleri (TABELA_ISLEMLER) ve hizmetleri (TABELA_HIZMETLER),
    /// SetTabelaOrder / SetTabelaIslemler / SetTabelaHizmetler'in yazdığı alanlardan.
    /// </summary>
    private async Task<SignagePlanDetailResponse> GetSignagePlanDetail(int signageId)
    {
        // The three lists are read one after another on the same context, each awaited before the
        // next starts, as a single EF Core context does not allow parallel queries.
        var detail = new SignagePlanDetailResponse();

        // Drug names and active ingredients come from the Atc table through UrunKodu. A code with
        // no Atc match gives null for both.
        detail.SignageDrugs = await (from o in _context.TabelaOrder.Where(x => x.UstId == signageId)
                                     join a in _context.Atc on o.UrunKodu equals a.Id into aj
                                     from a in aj.DefaultIfEmpty()
                                     join k in _context.Kullanicilar on o.IslemYapan equals k.Id into kj
                                     from k in kj.DefaultIfEmpty()
                                     orderby o.Id
                                     select new SignageDrugsDto
                                     {
                                         Id = o.Id,
                                         ParentId = o.UstId,
                                         Name = a.Adi,
                                         Barcode = o.BarkodNo,
                                         ProductCode = o.UrunKodu,
                                         Dose1 = o.V1,
                                         Dose2 = o.V2,
                                         HungrySatiatedId = o.AcTok,
                                         WayOfUseId = o.KullanimSekli,
                                         Explanation = o.Aciklama,
                                         TransactionDate = o.IslemTarihi,
                                         TransacterId = o.IslemYapan,
                                         Transacter = k.FullName,
                                         OrderType = o.OrderTuru,
                                         ActiveIngredient = a.EtkenMadde,
                                     }).ToListAsync();

        detail.SignageTransactions = await (from i in _context.TabelaIslemler.Where(x => x.UstId == signageId)
                                            join k in _context.Kullanicilar on i.IslemYapan equals k.Id into kj
                                            from k in kj.DefaultIfEmpty()
                                            orderby i.Id
                                            select new SignageTransactionsDto
                                            {
                                                Id = i.Id,
                                                ParentId = i.UstId,
                                                TypeOfTransaction = i.IslemTuru,
                                                Value = i.Deger,
                                                Explanation = i.Aciklama,
                                                TransacterId = i.IslemYapan,
                                                TransacterName = k.FullName,
                                                TransactionDate = i.IslemTarihi,
                                            }).ToListAsync();
        // The enum description is looked up in memory. Rows without a transaction type keep a null
        // name.
        foreach (var islem in detail.SignageTransactions.Where(x => x.TypeOfTransaction != null))
            islem.TypeOfTransactionName = RalletraEnum<TabelaIslemTuru>.GetEnumDescription(islem.TypeOfTransaction.Value);

        // Service names come from HizmetKalemi. Rows of every Tur value are returned here, with no
        // filter on it.
        detail.SignageServices = await (from h in _context.TabelaHizmetler.Where(x => x.UstId == signageId)
                                        join hk in _context.HizmetKalemi on h.HizmetId equals hk.Id into hkj
                                        from hk in hkj.DefaultIfEmpty()
                                        join k in _context.Kullanicilar on h.IslemYapan equals k.Id into kj
                                        from k in kj.DefaultIfEmpty()
                                        orderby h.Id
                                        select new SignageServicesDto
                                        {
                                            Id = h.Id,
                                            ParentId = h.UstId,
                                            Name = hk.TetkikIsmi,
                                            Explanation = h.Aciklama,
                                            TransacterId = h.IslemYapan,
                                            TransacterName = k.FullName,
                                            TransactionDate = h.IslemTarihi,
                                            Piece = h.Adet,
                                        }).ToListAsync();
        // The response is returned directly, not wrapped in StatusDto. An unknown signage id gives
        // three empty lists, with no error.
        return detail;
    }
    /// <summary>
    /// Bir ürünün (applyItemId: satırın ilaç/hizmet kodu) hastanın önkayıtındaki (visitId) tüm uygulamaları, planlama
    /// saatine göre.
    /// </summary>
    private async Task<StatusDto<IEnumerable<ApplyHistoryDto>>> OrderAyrintiGecmis(int visitId, int applyItemId)
    {
        // The rows cover every order of the visit, not just one: the visit's orders are joined to
        // their detail rows with the given product code, and then to each row's applications. A
        // product that was never applied gives an empty list.
        var list = await (from r in _context.Recete.Where(r => r.KayitSiraNo == visitId)
                          join ra in _context.ReceteAyrinti.Where(ra => ra.IlacKodu == applyItemId) on r.Id equals ra.ReceteNo
                          join a in _context.OrderUygulamaAyrinti on ra.Id equals a.OrderHizmetId
                          orderby a.PlanlamaSaati
                          select new ApplyHistoryDto { Id = a.Id, ScheduleTime = a.PlanlamaSaati, Status = a.Durumu })
            .ToListAsync();
        // Only the id, planned time and status of each application are returned.
        return new() { Result = list };
    }
}
