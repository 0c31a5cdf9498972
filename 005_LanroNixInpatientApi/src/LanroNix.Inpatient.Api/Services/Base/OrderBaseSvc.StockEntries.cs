// Helpers that the order code calls and that were written nowhere, written from
// their callers and names against the service stock entities: a SERVIS_STOK_GIRIS_CIKIS entry ("G") holds an amount of
// a STOK_TAKIP item in a service stock, reserved for an order line when ORDER_AYRINTI_NO is set; each exit ("C") names
// its entry in GIRIS_DETAY_NO, so an entry's stock is its amount minus its exits (as StoreBaseSvc computes it). An entry
// delivered by the pharmacy names the pharmacy exit (ECZ_URUN_CIKIS) in URUN_CIKIS_NO, whose GIRIS_DETAY_NO is the
// pharmacy entry (ECZ_URUN_GIRIS) with the purchase price.
using LanroNix.Inpatient.Api.Extensions;
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Api.Model.Dto.Base;
using LanroNix.Inpatient.Api.Model.Dto.Entry;
using LanroNix.Inpatient.Api.Model.Dto.Response.Base;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Inpatient.Ef.Entities.Utils;

namespace LanroNix.Inpatient.Api.Services.Base;

public abstract partial class OrderBaseSvc : Disposable
{
    /// <summary>Servis stoğu girişlerinden kalanı olanlar, miadı en yakın önce.</summary>
    private List<StokBilgisi> KalanliGirisler(IQueryable<ServisStokGirisCikis> girisler) =>
        (from g in girisler.Where(g => g.DevirGirisCikis == "G" && g.Aktif != 0)
         join st in _context.StokTakip on g.StokTakipId equals st.Id
         let cikan = _context.ServisStokGirisCikis.Where(c => c.GirisDetayNo == g.Id).Sum(c => c.Miktar) ?? 0
         where (g.Miktar ?? 0) - cikan > 0
         orderby g.SonKullanmaTarihi, g.Id
         select new StokBilgisi
         {
             // This is the entry's own id, which exits store in GirisDetayNo to draw from it.
             Id = g.Id,
             StokTakipSirano = g.StokTakipId,
             SonKullanmaTarihi = g.SonKullanmaTarihi,
             UrunCikisNo = g.UrunCikisNo,
             IlacKodu = st.IlacKodu,
             Stok = (g.Miktar ?? 0) - cikan,
             OrderUygulamaNo = g.OrderUygulamaNo,
             QrBarkod = g.QrBarkod,
             QrSeriNo = g.QrSeriNo,
             QrMiat = g.QrMiat,
             QrPartiNo = g.QrPartiNo
         }).ToList();

    /// <summary>Order satırı için istemle gelip ayrılan (rezerve) girişler; uygulamaya ayrılanlar ve uygulaması belirsizler.</summary>
    internal List<StokBilgisi> IstemliOrderOnayIcinGirisler(int receteAyrintiSirano, int orderUygulamaAyrintiSirano)
        => KalanliGirisler(_context.ServisStokGirisCikis.Where(g => g.OrderAyrintiNo == receteAyrintiSirano
            && (orderUygulamaAyrintiSirano == 0 || g.OrderUygulamaNo == null || g.OrderUygulamaNo == 0
                || g.OrderUygulamaNo == orderUygulamaAyrintiSirano)));

    /// <summary>Servis stoğundaki (stok alt kodu) ürünün hiçbir order'a ayrılmamış girişleri.</summary>
    internal List<StokBilgisi> IstemsizOrderOnayIcinGirisler(decimal stokKodu, int urunSirano)
        => KalanliGirisler(from g in _context.ServisStokGirisCikis
                           join st in _context.StokTakip on g.StokTakipId equals st.Id
                           where g.OrderAyrintiNo == null && st.StokAltKodu == (int)stokKodu && st.IlacKodu == urunSirano
                           select g);

    /// <summary>Stok takip kaleminin ayrılmamış girişleri; miat verilmişse yalnız o miatlılar.</summary>
    internal List<StokBilgisi> HastayaDirekCikislarIcinGirisler(int stokTakipSirano, DateTime? miat)
    {
        // Only entries not reserved for an order line are used.
        var girisler = _context.ServisStokGirisCikis.Where(g => g.StokTakipId == stokTakipSirano && g.OrderAyrintiNo == null);
        // DateTime.MinValue is treated like null, meaning any expiry date.
        if (miat != null && miat != DateTime.MinValue)
            girisler = girisler.Where(g => g.SonKullanmaTarihi == miat);
        // Example: an entry of 10 with exits of 3 and 4 has 3 left. An entry with nothing left is
        // dropped.
        return KalanliGirisler(girisler);
    }

    /// <summary>Tüketim (sarf, birim stoğa, eczaneye, imha odasına) çıkışları için girişler.</summary>
    internal List<StokBilgisi> TuketimCikislariIcinGirisler(int stokTakipSirano, DateTime miat)
        => HastayaDirekCikislarIcinGirisler(stokTakipSirano, miat);

    /// <summary>
    /// Çıkışın düşüleceği girişin eczane giriş numarası (ECZ_URUN_GIRIS; yüklenen hizmetin URUN_GIRIS_SIRANO'su ve
    /// girişe göre muadil fiyatı için): order satırı verilmişse ona ayrılan, yoksa satırın servis stoğundaki, yoksa
    /// stok takip kaleminin girişlerinden ilki. Bulunamazsa 0.
    /// </summary>
    internal decimal GirisSiraNo(decimal stokTakipSirano, decimal receteAyrintiSirano, decimal orderUygulamaSiraNo, DateTime miat)
    {
        var girisler = new List<StokBilgisi>();
        // Fallback order: entries reserved for the line, then unreserved entries in the line's
        // service stock, then entries of the stock tracking item.
        if (receteAyrintiSirano != 0)
        {
            girisler = IstemliOrderOnayIcinGirisler((int)receteAyrintiSirano, (int)orderUygulamaSiraNo);
            if (girisler.Count == 0)
            {
                var satir = _context.ReceteAyrinti.Where(x => x.Id == (int)receteAyrintiSirano)
                    .Select(x => new { x.ServisStokId, x.IlacKodu }).FirstOrDefault();
                // A line with no service stock or drug code skips the second step.
                if (satir?.ServisStokId != null && satir.IlacKodu != null)
                    girisler = IstemsizOrderOnayIcinGirisler(satir.ServisStokId.Value, satir.IlacKodu.Value);
            }
        }
        // Reached when no line is given or neither line-based step found anything.
        if (girisler.Count == 0 && stokTakipSirano != 0)
            girisler = HastayaDirekCikislarIcinGirisler((int)stokTakipSirano, miat);

        // Only the first entry, the one with the nearest expiry, decides. An entry not delivered
        // by the pharmacy gives 0.
        var urunCikisNo = girisler.FirstOrDefault()?.UrunCikisNo;
        if (urunCikisNo == null)
            return 0;
        // 0 when the pharmacy exit is missing or has no entry number.
        return _context.EczUrunCikis.Where(c => c.Id == (int)urunCikisNo.Value).Select(c => c.GirisDetayNo).FirstOrDefault() ?? 0;
    }

    /// <summary>
    /// Barkodun kullanılmamış karekodlarından miadı en yakın <paramref name="miktar"/> tanesi. Miktar kadar yoksa liste
    /// boş döner (otomatik doldurulamaz). KarekodZorunlu: ilacın karekodu faturada aktif (FATURA_ILAC.KAREKOD_AKTIF).
    /// </summary>
    internal DtoKarekodOtomatikDoldur KarekodOtomatikDoldur(string barkodNo, int miktar)
    {
        var cevap = new DtoKarekodOtomatikDoldur { KarekodZorunlu = KarekodBarkodZorunlu(barkodNo) };
        // A null Kullanildi counts as unused; so does anything but "T".
        var karekodlar = _context.EczUrunKayitQrCode
            .Where(x => x.Barkod == barkodNo && x.CikisTurId == null && (x.Kullanildi ?? "F") != "T")
            .OrderBy(x => x.SonKullanmaTarihi).ThenBy(x => x.Id)
            .Take(miktar)
            .Select(x => new QrCode
            {
                Gtin = x.Barkod, SerialNumber = x.SeriNo, LotNumber = x.PartiNo, ExpireDate = x.SonKullanmaTarihi,
                Zorunlu = true
            })
            .ToList();
        // All or nothing. If 3 are asked for and only 2 exist, Islem is false and no list is set.
        // A quantity of 0 is always false.
        cevap.Islem = miktar > 0 && karekodlar.Count == miktar;
        if (cevap.Islem)
            cevap.KarekodListesi = karekodlar;
        return cevap;
    }

    /// <summary>
    /// Yüklenen hizmetin alış fiyatını, çıkışın geldiği eczane girişinin birim fiyatı yapar (eczane çıkışı → girişi).
    /// Eczane girişi bilinmiyorsa muadilden yazılan fiyat kalır. (Çağıran üçüncü argümanda ürün kodunu geçiyor; fiyat
    /// olarak kullanılmaz.)
    /// </summary>
    internal void YuklenenAlisFiyatiniSetEt(decimal urunCikisNo, decimal yuklenenSirano, decimal alisFiyati)
    {
        // 0 means the stock did not come through a pharmacy exit, so the price is left as it is.
        if (urunCikisNo == 0)
            return;
        var birimFiyati = (from c in _context.EczUrunCikis
                           join g in _context.EczUrunGiris on c.GirisDetayNo equals g.Id
                           where c.Id == (int)urunCikisNo
                           select g.BirimFiyati).FirstOrDefault();
        var yuklenen = _context.YuklenenHizmet.FirstOrDefault(y => y.Id == (int)yuklenenSirano);
        // The price changes only when both the pharmacy entry price and the loaded service exist.
        if (birimFiyati == null || yuklenen == null)
            return;
        yuklenen.AlisFiyati = birimFiyati;
        _context.SaveChanges();
    }

    /// <summary>
    /// Antibiyotiğin EHU onayı gerekir mi. Kısıtlama yoksa ya da profilakside uygulanabilen ilaç profilaksi olarak
    /// verilmişse gerekmez; hastanın bu ilaç için reddedilmemiş, durdurulmamış bir onay takibi varsa gerekmez;
    /// "en geç 72 saatte onay" ilacında ilk order 72 saatten eskiyse, "onaysız başlanamaz" ilacında her zaman gerekir.
    /// </summary>
    internal AntibiyotikTedaviTuruCevap AntibiyotikTedaviKontroluYap(decimal protokolNo, int receteAyrintiId, decimal urunId,
        bool profilaksiUygulanabilir, AntibiyotikTedaviOnayTuru onayTuru, AntibiyotikTedaviTuru? tedaviTuru)
    {
        // A missing or empty treatment type counts as treatment.
        var cevap = new AntibiyotikTedaviTuruCevap
        {
            AntibiyotikTedaviTuru = tedaviTuru is null or AntibiyotikTedaviTuru.bos ? AntibiyotikTedaviTuru.Tedavi : tedaviTuru.Value
        };
        if (onayTuru == AntibiyotikTedaviOnayTuru.KisitlamaYok)
            return cevap;
        if (cevap.AntibiyotikTedaviTuru == AntibiyotikTedaviTuru.Profilaksi)
        {
            if (profilaksiUygulanabilir)
                return cevap;
            // A drug that cannot be used for prophylaxis is handled, and returned, as treatment,
            // and the approval checks continue.
            cevap.AntibiyotikTedaviTuru = AntibiyotikTedaviTuru.Tedavi;
        }

        var onkayitId = (from ra in _context.ReceteAyrinti
                         join r in _context.Recete on ra.ReceteNo equals r.Id
                         where ra.Id == receteAyrintiId
                         select r.KayitSiraNo).FirstOrDefault();
        // Any approval tracking for this admission and drug that is neither rejected nor stopped
        // waives the request.
        if (_context.EhuOnayTakip.Any(e => e.OnkayitId == onkayitId && e.IlacKodu == (int)urunId
                                           && e.RedTarihi == null && e.DurdurmaTarihi == null))
            return cevap;

        if (onayTuru == AntibiyotikTedaviOnayTuru.EnGec72SaateOnayGerekli)
        {
            // Min over no rows gives null, which asks for no approval.
            var ilkOrder = (from ra in _context.ReceteAyrinti
                            join r in _context.Recete on ra.ReceteNo equals r.Id
                            where r.ProtokolNo == (int)protokolNo && r.KayitSiraNo == onkayitId && ra.IlacKodu == (int)urunId
                            select ra.KayitTarihi).Min();
            // Example: a first order 80 hours ago asks for approval; one 50 hours ago does not.
            cevap.EhuOnayIste = ilkOrder != null && ilkOrder <= DateTime.Now.AddHours(-72);
            return cevap;
        }

        // Every other restricted approval type always asks for approval.
        cevap.EhuOnayIste = true;
        return cevap;
    }

    /// <summary>
    /// Order çoğaltma: kaynak order'ın bitmemiş, silinmemiş satırlarını yeni reçeteye (receteId) kopyalar ve her satırın
    /// uygulama planını OrderUygulamaKopyala ile yeni tarihe taşır. Lüzumu halinde ve antibiyotik sorularında
    /// onaylanmayan satırlar kopyalanmaz; antibiyotik sorusunun tedavi türü yeni satıra yazılır.
    /// </summary>
    internal bool OrderAyrintiKopyala<TOrder, TGiris, TCevap>(ref TCevap cevap, TGiris giris, TOrder order,
        OrderNakilBilgisi orderNakilBilgisi, int receteId)
        where TOrder : BaseorderDto
        where TGiris : OrderDuplicateEntry
        where TCevap : OrderBaseResponseDto, new()
    {
        // Ordered by Id, so a parent line with a lower Id is copied and mapped in yeniNo before
        // its child lines.
        var satirlar = _context.ReceteAyrinti
            .Where(x => x.ReceteNo == order.OrderId && (x.Bitti ?? "F") != "T"
                        && x.Durumu != OrderStatus.SILINDI && x.Durumu != OrderStatus.Iptal)
            .OrderBy(x => x.Id).ToList();
        var yeniNo = new Dictionary<int, int>();
        foreach (var eski in satirlar)
        {
            // An as-needed line is skipped only when an answer for it exists and is not approved;
            // with no answer it is copied.
            if (eski.LuzumuHalinde == "T" && giris.InCaseOfNeeds?.Any(q => q.Id == eski.Id && !q.Approval) == true)
                continue;
            var tedaviTuru = eski.AntibiyotikTedaviTuru;
            var antibiyotikSorusu = giris.AntibioticTreatments?.FirstOrDefault(q => q.Id == eski.Id);
            if (antibiyotikSorusu != null)
            {
                // An unapproved antibiotic answer skips the line. An approved one replaces the
                // treatment type.
                if (!antibiyotikSorusu.Approval)
                    continue;
                tedaviTuru = (int)antibiyotikSorusu.AntibioticTreatmentType;
            }

            var yeni = new ReceteAyrinti();
            PropertyHelper.VeriAktar(yeni, eski);
            // Id 0 makes the database assign a new key after all fields were copied from the
            // source.
            yeni.Id = 0;
            yeni.ReceteNo = receteId;
            yeni.KayitTarihi = DateTime.Now;
            yeni.IslemYapan = _currentUser.UserId;
            yeni.IstemYapan = _currentUser.UserId;
            yeni.Uygulandi = 0;
            yeni.Durumu = OrderStatus.OPEN;
            yeni.IstemNo = 0;
            yeni.IstemYapildi = eski.IstemYapilsin == "T" ? PharmacyRequestStatus.KAYIT_YAPILDI : PharmacyRequestStatus.KAYIT_YAPILMADI;
            yeni.AntibiyotikTedaviTuru = tedaviTuru;
            // If the parent line was not copied, the old parent number is kept.
            yeni.UstReceteAyrintiNo = eski.UstReceteAyrintiNo != null && yeniNo.TryGetValue(eski.UstReceteAyrintiNo.Value, out var ust)
                ? ust : eski.UstReceteAyrintiNo;
            _context.ReceteAyrinti.Add(yeni);
            // Saved per line so the new Id exists for the yeniNo map and for copying the plan.
            _context.SaveChanges();
            yeniNo[eski.Id] = yeni.Id;

            // Points order at the source line before its plan is copied.
            order.OrderDetailId = eski.Id;
            var sonAyrintiNo = 0;
            OrderUygulamaKopyala(giris, order, orderNakilBilgisi ?? new OrderNakilBilgisi(), yeni.Id, receteId, ref sonAyrintiNo);
        }
        return true;
    }

    /// <summary>
    /// Uygulamaya ayrılan ilacın imhası: order satırına ayrılan (yoksa satırın servis stoğundaki) girişlerden bir
    /// uygulamalık miktar (satırın V2'si) "imha çıkışı" olarak düşülür; biten giriş pasif yapılır. Hastaya yüklenmez.
    /// </summary>
    internal InpatientBaseResponse ReceteAyrintiyaGoreImhaIslemiYap(int orderUygulamaAyrintiSirano)
    {
        var uygulama = _context.OrderUygulamaAyrinti.FirstOrDefault(x => x.Id == orderUygulamaAyrintiSirano);
        var satir = uygulama == null ? null : _context.ReceteAyrinti.FirstOrDefault(x => x.Id == uygulama.OrderHizmetId);
        if (satir == null)
            return new InpatientBaseResponse { Success = false, Message = "Order uygulaması bulunamadı." };

        var girisler = IstemliOrderOnayIcinGirisler(satir.Id, uygulama.Id);
        if (girisler.Count == 0 && satir.ServisStokId != null && satir.IlacKodu != null)
            girisler = IstemsizOrderOnayIcinGirisler(satir.ServisStokId.Value, satir.IlacKodu.Value);
        // One application is V2 when it is positive, otherwise 1.
        float kalan = satir.V2 is > 0 ? satir.V2.Value : 1;
        // The total is checked first so the loop below can cover the whole amount. Example: V2 of
        // 2.5 with entries of 1 and 3 writes exits of 1 and 1.5.
        if (girisler.Sum(g => g.Stok) < kalan)
            return new InpatientBaseResponse { Success = false, Message = "Yetersiz Stok." };

        foreach (var giris in girisler)
        {
            var miktar = Math.Min(kalan, giris.Stok);
            _context.ServisStokGirisCikis.Add(new ServisStokGirisCikis
            {
                GirisDetayNo = giris.Id,
                StokTakipId = giris.StokTakipSirano,
                StokAltKodu = _context.StokTakip.Where(s => s.Id == giris.StokTakipSirano).Select(s => s.StokAltKodu).FirstOrDefault(),
                IslemTarihi = DateTime.Now,
                DevirGirisCikis = "C",
                HareketTuru = StokHareketTurleri.ServisStogu_To_ImhaCikis,
                Miktar = miktar,
                OrderAyrintiNo = satir.Id,
                OrderAyrintiNoSabit = satir.Id,
                OrderUygulamaNo = uygulama.Id,
                SonKullanmaTarihi = giris.SonKullanmaTarihi,
                UrunCikisNo = giris.UrunCikisNo,
                IslemYapan = _currentUser.UserId,
                Aktif = 1
            });
            _context.SaveChanges();
            // An entry used up by this exit is made passive.
            if (miktar >= giris.Stok)
                StoguPasifYap(giris.Id);
            kalan -= miktar;
            if (kalan <= 0)
                break;
        }
        return new InpatientBaseResponse { Success = true, Message = "Ürün imha edildi." };
    }
}
