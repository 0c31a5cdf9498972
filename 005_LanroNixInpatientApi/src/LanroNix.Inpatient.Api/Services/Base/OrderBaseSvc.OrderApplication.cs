// Helpers that the order code calls and that were written nowhere, written from
// their callers, their names and the entities they touch.
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Api.Model.Dto.Base;
using LanroNix.Inpatient.Api.Model.Dto.Question;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Inpatient.Ef.Entities.Utils;

namespace LanroNix.Inpatient.Api.Services.Base;

public abstract partial class OrderBaseSvc : Disposable
{
    /// <summary>
    /// Önkayıt için (kontrolsüz) yeni bir order kaydı (RECETE) açar, OrderNewRegistration'ın yazdığı alanlarla;
    /// önkayıt yoksa 0 döner.
    /// </summary>
    internal int ReceteOtoKayit(int onkayitSirano)
    {
        // Only the fields the new order needs are projected. A missing pre-registration returns 0,
        // which tells the caller that no record was opened.
        var onkayit = _context.Onkayit.Where(x => x.Id == onkayitSirano)
            .Select(s => new { s.YatPol, s.PolSerAlt, s.YProtokolNo, s.ProtokolNo, s.KimlikId, s.Doktor, s.PolSer })
            .FirstOrDefault();
        if (onkayit == null)
            return 0;

        // Inpatients (YatPol "Y") take YProtokolNo and everyone else takes ProtokolNo. The record
        // is tied to the pre-registration through KayitSiraNo and stamped with the current user
        // and the local time.
        var recete = new Recete
        {
            ReceteTuruId = 0,
            ReceteTuruAltId = 0,
            YatPol = onkayit.YatPol,
            ProtokolNo = onkayit.YatPol == "Y" ? onkayit.YProtokolNo : onkayit.ProtokolNo,
            KimlikId = onkayit.KimlikId,
            KayitSiraNo = onkayitSirano,
            IstemYapanId = _currentUser.UserId,
            Turu = ReceteOrder.OrderRegistration,
            IlacMalzeme = IlacMalzeme.Order,
            DoktorId = onkayit.Doktor,
            ServisId = onkayit.PolSer,
            ServisAltId = onkayit.PolSerAlt,
            KayitTarihi = DateTime.Now
        };
        _context.Recete.Add(recete);
        // Saving right away means recete.Id holds the generated key on return. Any other pending
        // changes on the shared context are saved at the same time.
        _context.SaveChanges();
        return recete.Id;
    }

    /// <summary>Bir order uygulamasına hareket (ORDER_UYGULAMA_HAREKET) yazar.</summary>
    internal OrderBaseResponseDto OrderHareketKaydet(OrderApplicationMovementDto giris)
    {
        // An unknown application detail id returns a failed response and writes nothing.
        if (!_context.OrderUygulamaAyrinti.Any(x => x.Id == giris.OrderUygulamaAyrintiSirano))
            return new OrderBaseResponseDto { Success = false, ErrorMsg = "Order Uygulama Ayrıntı Bulunamadı." };

        // OrderUygulamaNo gets the detail id, and the movement type and note come from the input.
        // The user, the session id and the local time are stamped here.
        var hareket = new OrderUygulamaHareket
        {
            OrderUygulamaNo = giris.OrderUygulamaAyrintiSirano,
            Tur = giris.HareketTuru,
            Aciklama = giris.Aciklama,
            IslemTarihi = DateTime.Now,
            IslemYapan = _currentUser.UserId,
            OturumKodu = _currentUser.Sid
        };
        _context.OrderUygulamaHareket.Add(hareket);
        _context.SaveChanges();
        return new OrderBaseResponseDto { Success = true, Id = hareket.Id };
    }

    /// <summary>Önkayıtta kayıt tarihinden önce planlanıp uygulanmamış (açık) order uygulaması var mı.</summary>
    internal bool IslenmemisOrderVarmi<TCevap>(ref TCevap cevap, decimal onkayitSirano, DateTime kayitTarihi)
        where TCevap : OrderBaseResponseDto, new()
    {
        // An application detail counts as open when it belongs to any order of this
        // pre-registration, was planned strictly before kayitTarihi, has no application time and
        // is still OPEN. The decimal id is truncated to int for the query.
        var varmi = (from r in _context.Recete.Where(r => r.KayitSiraNo == (int)onkayitSirano)
                     join a in _context.OrderUygulamaAyrinti on r.Id equals a.ReceteNo
                     where a.PlanlamaSaati < kayitTarihi && a.UygulamaSaati == null && a.Durumu == OrderStatus.OPEN
                     select a.Id).Any();
        // The error is written into the caller's response by ref, and the returned bool lets the
        // caller stop early.
        if (varmi)
            SetHata(ref cevap, "Hastanın İşlenmemiş Orderları Var.");
        return varmi;
    }

    /// <summary>Önkayıtta kayıt tarihinin gününde açılmış bir order var mı.</summary>
    internal bool KayitliOrderVarmi<TCevap>(ref TCevap cevap, decimal onkayitSirano, DateTime kayitTarihi)
        where TCevap : OrderBaseResponseDto, new()
    {
        // The window runs from midnight up to, but not including, the next midnight. For example,
        // a kayitTarihi at 14:30 covers that whole day from 00:00.
        var gun = kayitTarihi.Date;
        var ertesi = gun.AddDays(1);
        // Only order-type records (IlacMalzeme.Order) count, which matches what ReceteOtoKayit
        // writes.
        var varmi = _context.Recete.Any(r => r.KayitSiraNo == (int)onkayitSirano && r.IlacMalzeme == IlacMalzeme.Order &&
                                             r.KayitTarihi >= gun && r.KayitTarihi < ertesi);
        if (varmi)
            SetHata(ref cevap, $"{gun:dd.MM.yyyy} Tarihli Order Kaydı Mevcut.");
        return varmi;
    }

    /// <summary>Servisin (alt servis) şu ana kadar planlanıp uygulanmamış order uygulaması var mı.</summary>
    internal bool ServiseGoreUygulanmamisOrderVarmi<TCevap>(ref TCevap cevap, decimal servisAltSirano)
        where TCevap : OrderBaseResponseDto, new()
    {
        // The current time is read once, so the whole query compares against a single instant.
        var simdi = DateTime.Now;
        // Uses the same open-application rule as IslenmemisOrderVarmi, but over all orders of the
        // sub-service rather than one pre-registration.
        var varmi = (from r in _context.Recete.Where(r => r.ServisAltId == (int)servisAltSirano)
                     join a in _context.OrderUygulamaAyrinti on r.Id equals a.ReceteNo
                     where a.PlanlamaSaati < simdi && a.UygulamaSaati == null && a.Durumu == OrderStatus.OPEN
                     select a.Id).Any();
        if (varmi)
            SetHata(ref cevap, "Serviste Uygulanmamış Orderlar Var.");
        return varmi;
    }

    /// <summary>Bir order uygulamasının (ORDER_UYGULAMA_AYRINTI) order, satır ve ürün bilgileri.</summary>
    internal OrderUygulamaBilgisi OrderUygulamaBilgisiGetir(int orderUygulamaAyrintiSirano)
    {
        // The application detail, order line and order header are joined with inner joins, so a
        // missing line or header gives null. The product join is a left join, so product fields
        // come back null when the drug code matches no product.
        var bilgi = (from a in _context.OrderUygulamaAyrinti.Where(x => x.Id == orderUygulamaAyrintiSirano)
                     join ra in _context.ReceteAyrinti on a.OrderHizmetId equals ra.Id
                     join r in _context.Recete on ra.ReceteNo equals r.Id
                     join u in _context.EczUrunKayit on ra.IlacKodu equals u.Id into uj
                     from u in uj.DefaultIfEmpty()
                     select new OrderUygulamaBilgisi
                     {
                         // Flags stored as "T" become bools, so any other value, including null,
                         // reads as false. A missing order date, loaded-line number or quantity
                         // falls back to DateTime.MinValue or 0.
                         OrderId = r.Id,
                         VisitId = r.KayitSiraNo,
                         ProtocolNo = r.ProtokolNo,
                         PatientClass = r.YatPol,
                         OrderDate = r.KayitTarihi ?? DateTime.MinValue,
                         OrderedById = r.DoktorId,
                         ApproveDate = r.KesinlestirmeTarihi,
                         SubDepartmentId = r.ServisAltId,
                         OrderDetailId = ra.Id,
                         OrderBillDetailId = a.YuklenenSiraNo ?? 0,
                         OrderUygulamaSiraNo = a.Id,
                         UrunSirano = ra.IlacKodu,
                         OrderAyrintiGeriIade = ra.GeriIade,
                         OrderTuru = ra.OrderTuru,
                         OrderAyrintiIstemDurum = ra.IstemYapildi,
                         OrderAyrintiIstemNo = ra.IstemNo,
                         OrderAyrintiStokKodu = ra.StokKodu,
                         OrderUygulamaPlanlamaSaati = a.PlanlamaSaati,
                         UygulamaDurumu = a.Durumu,
                         BarkodNo = u.BarkodNo,
                         UrunAdi = u.UrunAdi,
                         OrderOnayliBitis = ra.OnayliBitis == "T",
                         OrderAdet = ra.V2 ?? 0,
                         UrunEkleyen = ra.IstemYapan,
                         KullanimSekli = ra.KullanimSekli,
                         StoktanUygulanacak = ra.StoktanUygulanacak == "T",
                         IstemNo = ra.IstemNo,
                         ReziduIlac = u.ReziduIlac == "T",
                         ArtanStokFaturaEdilsin = u.ArtanSokFaturaEdilsin == "T",
                         LuzumuHalinde = ra.LuzumuHalinde,
                     }).FirstOrDefault();
        if (bilgi == null)
            return null;

        // These fields are computed in memory after the query, through other helpers of this
        // class.
        bilgi.Rezerveli = RezerveStokMevcut(bilgi.OrderDetailId);
        // Tedavi zamanı, planlandığı günün gelmesiyle geçerlidir.
        bilgi.TedaviZamaniGecerli = (bilgi.OrderUygulamaPlanlamaSaati ?? DateTime.Today).Date <= DateTime.Today;
        // Both approved-end checks run only when OrderOnayliBitis is true; otherwise both flags
        // stay false and the helpers are not called.
        bilgi.OrderOnayliUrunGeriIadeEdilebilirmi = bilgi.OrderOnayliBitis && OnayliUrunGeriIadeEdilebilirmi(bilgi);
        bilgi.OrderOnayliUrunBittiOlarakIsaretlenebilirmi = bilgi.OrderOnayliBitis && OnayliUrunBittiOlarakIsaretlenebilirmi(bilgi);
        return bilgi;
    }

    /// <summary>
    /// Uygulamanın ve satırının durumu uygulamaya izin veriyor mu: iptal, silinmiş, reddedilmiş, iade edilmiş ya da
    /// bitirilmiş olanlar uygulanamaz.
    /// </summary>
    internal bool OrderUygulanabilirMi(ref OrderApplyResultDto cevap, OrderUygulamaBilgisi uygulamaBilgisi)
    {
        // One blocking list is used for both the application status and its order line status. It
        // is typed OrderStatus? so that Contains accepts the nullable status values.
        var uygulanamaz = new List<OrderStatus?>
        {
            OrderStatus.Iptal, OrderStatus.SILINDI, OrderStatus.NURSE_REJECT, OrderStatus.RecetedenIptalEdildi,
            OrderStatus.GeriIadeEFaturaGonderildi, OrderStatus.GeriIadeFProvizeGonderildi, OrderStatus.TedaviReddedildi
        };
        // The checks run in order: application status, then whether the line exists, then the
        // line's state. The first failure sets its message and returns false.
        if (uygulanamaz.Contains(uygulamaBilgisi.UygulamaDurumu))
        {
            SetHata(ref cevap, "Order Uygulaması İptal Edilmiş. Uygulanamaz.");
            return false;
        }

        var satir = _context.ReceteAyrinti.Where(x => x.Id == uygulamaBilgisi.OrderDetailId)
            .Select(s => new { s.Durumu, s.Bitti }).FirstOrDefault();
        if (satir == null)
        {
            SetHata(ref cevap, "Order Bilgisi Bulunamadı.");
            return false;
        }

        // A line whose Bitti is "T" is refused even if its status is not in the list.
        if (satir.Bitti == "T" || uygulanamaz.Contains(satir.Durumu))
        {
            SetHata(ref cevap, "Order Bitirilmiş ya da İptal Edilmiş. Uygulanamaz.");
            return false;
        }

        return true;
    }

    /// <summary>
    /// Geç uygulamada (ORDER_GEC_UYGULAMA_SURESI saatten geç) not istenir: not yoksa cevap notu sorar
    /// (AddaDelayNote). (Notun yazılacağı bir hareket türü ORDER_UYGULAMA_HAREKET'te tanımlı değil.)
    /// </summary>
    internal bool GecUygulamaNotuKontroluTamam(ref OrderApplyResultDto cevap, OrderUygulamaBilgisi uygulamaBilgisi, DelayNote gecUygulamaNotu)
    {
        // When no late-application check is needed, the note is ignored and the check passes.
        if (!GecUygulamaNotuKontroluYap(uygulamaBilgisi))
            return true;

        // A whitespace-only note counts as missing. AddaDelayNote tells the caller to ask for a
        // note and retry.
        if (gecUygulamaNotu == null || string.IsNullOrWhiteSpace(gecUygulamaNotu.DelayNotes))
        {
            cevap.AddaDelayNote = true;
            SetHata(ref cevap, $"{uygulamaBilgisi.UrunAdi} Geç Uygulama Notu Giriniz.");
            return false;
        }

        return true;
    }

    /// <summary>
    /// Pandemi (seri numarası zorunlu) ilaçları stoktan ancak eczacı onayıyla (RECETE_AYRINTI_ONAY) uygulanır.
    /// </summary>
    internal bool PandemiIlacStoktanUygulamaEczaciOnayKontrolu(ref OrderApplyResultDto cevap, int receteAyrintiSirano, string urunAdi)
    {
        // Any approval row for the order line is enough; its contents are not examined.
        if (_context.ReceteAyrintiOnay.Any(x => x.ReceteAyrintiNo == receteAyrintiSirano))
            return true;

        SetHata(ref cevap, $"{urunAdi} Stoktan Uygulanması İçin Eczacı Onayı Gerekir.");
        return false;
    }

    /// <summary>Oturum açmış bir kullanıcı var mı.</summary>
    internal bool AuthSuccess() => _currentUser.UserId > 0;

    /// <summary>Kullanıcının kurumu (gbDeger) belli mi.</summary>
    internal bool GbSuccess(out decimal gbDeger)
    {
        // gbDeger is always assigned, even when false is returned.
        gbDeger = _currentUser.InstutionId;
        return gbDeger > 0;
    }
    /// <summary>
    /// Servis deposundaki (servis stok alt kodu) ürün girişlerinin (rezerve olmayan) kalanları: giriş miktarı eksi
    /// o girişten yapılan çıkışlar.
    /// </summary>
    private IQueryable<EtkenMaddeUrunListesiDto> ServisDepoKalanlari(decimal servisStokSiraNo) =>
        from g in _context.ServisStokGirisCikis.Where(g => g.DevirGirisCikis == "G" && g.OrderAyrintiNo == null)
        join st in _context.StokTakip.Where(st => st.StokAltKodu == (int)servisStokSiraNo) on g.StokTakipId equals st.Id
        join u in _context.EczUrunKayit on st.IlacKodu equals u.Id
        select new EtkenMaddeUrunListesiDto
        {
            // Only entry rows ("G") that are not tied to an order line count. The remaining stock
            // is the entry quantity minus the summed quantities of exits that point to it through
            // GirisDetayNo, with nulls counted as 0. For example, an entry of 10 with exits of 3
            // and 2 leaves 5.
            ServisStokGirisCikisId = g.Id,
            StokTakipId = st.Id,
            UrunId = u.Id,
            UrunAdi = u.UrunAdi,
            EtkenMadde = u.EtkenMadde,
            Stok = (g.Miktar ?? 0) - (_context.ServisStokGirisCikis.Where(c => c.GirisDetayNo == g.Id).Sum(c => c.Miktar) ?? 0)
        };

    /// <summary>Ürünün servis deposundaki kalan miktarı.</summary>
    internal float DepoUrunStok(decimal servisStokSiraNo, decimal urunId)
    {
        // A zero depot id returns 0 without running a query.
        if (servisStokSiraNo == 0)
            return 0;
        // All remaining entries of the product are summed in memory after ToList; two entries with
        // 5 and 3 left give 8.
        return ServisDepoKalanlari(servisStokSiraNo).Where(x => x.UrunId == (int)urunId).ToList().Sum(x => x.Stok ?? 0);
    }

    /// <summary>
    /// Servis deposunda ürünle aynı etken maddeli diğer ürünler ve kalan miktarları, en çok stoğu olan önce.
    /// </summary>
    internal IEnumerable<EtkenMaddeUrunListesiDto> EtkenMaddeListesi(decimal urunId, decimal servisStokSiraNo)
    {
        // Reads the product's active ingredient first. With no depot or no ingredient, an empty
        // list is returned.
        var etkenMadde = _context.EczUrunKayit.Where(u => u.Id == (int)urunId).Select(u => u.EtkenMadde).FirstOrDefault();
        if (servisStokSiraNo == 0 || string.IsNullOrWhiteSpace(etkenMadde))
            return new List<EtkenMaddeUrunListesiDto>();

        // Other products with the same ingredient are fetched, then grouped in memory by product
        // so that each appears only once.
        return ServisDepoKalanlari(servisStokSiraNo)
            .Where(x => x.EtkenMadde == etkenMadde && x.UrunId != (int)urunId)
            .ToList()
            .GroupBy(x => x.UrunId)
            .Select(g =>
            {
                // The first row of each group carries the group total, so its entry ids belong to
                // that row alone. For example, rows with 4 and 6 give one entry with 10. Products
                // with no stock left are dropped and the rest are sorted largest first.
                var ilk = g.First();
                ilk.Stok = g.Sum(x => x.Stok ?? 0);
                return ilk;
            })
            .Where(x => x.Stok > 0)
            .OrderByDescending(x => x.Stok)
            .ToList();
    }
}
