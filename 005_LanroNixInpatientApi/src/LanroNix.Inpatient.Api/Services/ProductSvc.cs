/*
 * Answers product questions for inpatient order screens by querying InpatientContext directly. The
 * check methods (warnings, allergies, incompatibility, food interaction) wrap their answer in a
 * nested StatusDto and join one message line per finding. ListProductsInStock and
 * ProductStockInformationByBarcode build an institution-filtered StokTakip query with
 * KurumStokTakip. They pass that same query to ServisStokKalanlari, so both compute service-stock
 * remainders by one rule. Karekod parsing runs in order: KarekodAlanlari splits the fields,
 * KarekodDogrula validates them, and a single product lookup then fills Zorunlu.
 */
using System.Globalization;
using System.Net;
using System.Text.RegularExpressions;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Api.Model.Dto.Entry;
using LanroNix.Inpatient.Api.Model.Dto.Response;
using LanroNix.Inpatient.Api.Model.Dto.Stock;
using LanroNix.Inpatient.Api.Services.Contracts;
using LanroNix.Inpatient.Ef;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Model.Dto;
using Microsoft.EntityFrameworkCore;

namespace LanroNix.Inpatient.Api.Services;

/// <summary>
/// Ürün bilgileri: SKRS sabitleri, ürün uyarıları, alerji / uyumsuzluk / besin etkileşimi sorguları, servis stoğu
/// ayarları ve listeleri, barkoda göre stok bilgisi ve İTS karekodunun çözülmesi.
/// Sorgu cevaplarında (uyarı, alerji, uyumsuzluk, etkileşim) iç StatusDto'nun IsSuccess'i sorulan durumun var olduğunu,
/// Msg'si açıklamasını taşır (OrderIslemSvc.RepetitiveProductWarning gibi).
/// </summary>
public class ProductSvc : IProductSvc
{
    // ProductStockListByBarcode.Type
    private const int StokTuruEczaneDeposu = 1;
    /// <summary>
    /// Service-stock rows get Type 2 and pharmacy depot rows get 1, so callers can tell the two
    /// sources apart within one response list.
    /// </summary>
    private const int StokTuruServisStogu = 2;

    // GS1 grup ayırıcısı (FNC1): değişken uzunluklu alanların sonu
    private const char GrupAyirici = '\u001d';

    private readonly ILogger<ProductSvc> _logger;
    private readonly InpatientContext _context;
    /// <summary>
    /// Its InstutionId scopes the settings join, the depot rows and the stock-tracking rows to the
    /// signed-in user's institution.
    /// </summary>
    private readonly ICurrentUserSvc _currentUser;

    public ProductSvc(ILogger<ProductSvc> logger, InpatientContext context, ICurrentUserSvc currentUser)
    {
        _logger = logger;
        _context = context;
        _currentUser = currentUser;
    }

    /// <summary>
    /// SKRS sisteminin (SBRS_SISTEM_NO) aktif sabitleri, gösterim sırasıyla
    /// </summary>
    public async Task<StatusDto<IEnumerable<SkrsFixedDto>>> SkrsConstants(int sistemNo)
    {
        var status = new StatusDto<IEnumerable<SkrsFixedDto>>();
        // Rows are matched on Id against sistemNo and on Aktif == 1. Ties in GosterimSirasi fall
        // back to AlanAdi. No match gives an empty list, not an error.
        status.Result = await _context.SkrsSabit
            .Where(x => x.Id == sistemNo && x.Aktif == 1)
            .OrderBy(o => o.GosterimSirasi).ThenBy(o => o.AlanAdi)
            .Select(s => new SkrsFixedDto
            {
                Code = s.Kodu,
                Name = s.AlanAdi
            }).ToListAsync();
        return status;
    }

    /// <summary>
    /// Ürün kaydındaki uyarılar; gebelik, emzirme ve cinsiyet uyarıları hastanın (ön kayıt) cinsiyetine göre
    /// </summary>
    public async Task<StatusDto<StatusDto>> ProductWarnings(int productId, int visitId)
    {
        var status = new StatusDto<StatusDto>();
        // Only the flag columns are projected. A flag counts as set only when it holds "T"; any
        // other value, including null, adds no warning.
        var urun = await _context.EczUrunKayit.Where(x => x.Id == productId).Select(s => new
        {
            s.UrunUyarilari,
            s.YuksekRiskliIlac,
            s.DarTerapotik,
            s.IsiktanEtkilenir,
            s.SogukZincireTabi,
            s.GebelikteKullanilmaz,
            s.EmzirirkenKullanilmaz,
            s.Cinsiyet
        }).FirstOrDefaultAsync();

        // An unknown product returns NotFound. An unknown visit does not; it only leaves
        // hastaCinsiyet null, so none of the sex-based warnings are added.
        if (urun == null)
            return status.Set(HttpStatusCode.NotFound, $"ProductId ({productId}) ait ürün bilgisi bulunamadı.");

        var hastaCinsiyet = await _context.Onkayit.Where(x => x.Id == visitId).Select(s => s.Cinsiyet).FirstOrDefaultAsync();
        // Pregnancy and breastfeeding warnings apply only when the patient is recorded as "K".
        var kadin = hastaCinsiyet == "K";
        // A null product sex is cast from 0. The mismatch check below only reacts to Erkek or
        // Kadin.
        var urunCinsiyet = (DemoCinsiyet)(urun.Cinsiyet ?? 0);

        var uyarilar = new List<string>();
        if (!string.IsNullOrWhiteSpace(urun.UrunUyarilari))
            uyarilar.Add(urun.UrunUyarilari.Trim());
        if (urun.YuksekRiskliIlac == "T")
            uyarilar.Add("Yüksek riskli ilaçtır.");
        if (urun.DarTerapotik == "T")
            uyarilar.Add("Dar terapötik aralıklı ilaçtır.");
        if (urun.IsiktanEtkilenir == "T")
            uyarilar.Add("Işıktan etkilenir.");
        if (urun.SogukZincireTabi == "T")
            uyarilar.Add("Soğuk zincire tabidir.");
        if (kadin && urun.GebelikteKullanilmaz == "T")
            uyarilar.Add("Gebelikte kullanılmaz.");
        if (kadin && urun.EmzirirkenKullanilmaz == "T")
            uyarilar.Add("Emzirirken kullanılmaz.");
        // Example: patient "E" with a Kadin product adds "Ürün yalnız kadın hastalarda
        // kullanılır.". A patient sex other than "K" or "E" never triggers this warning.
        if ((hastaCinsiyet == "K" && urunCinsiyet == DemoCinsiyet.Erkek) ||
            (hastaCinsiyet == "E" && urunCinsiyet == DemoCinsiyet.Kadin))
            uyarilar.Add($"Ürün yalnız {(urunCinsiyet == DemoCinsiyet.Kadin ? "kadın" : "erkek")} hastalarda kullanılır.");

        // IsSuccess is true when at least one warning exists. Msg joins the warnings with newlines
        // and is empty when there are none.
        status.Result = new StatusDto
        {
            IsSuccess = uyarilar.Count > 0,
            Msg = string.Join(Environment.NewLine, uyarilar)
        };
        return status;
    }

    /// <summary>
    /// Hastanın (kimlik) etken maddeye (kodu ya da adı) alerji kaydı
    /// </summary>
    public async Task<StatusDto<StatusDto>> ActiveIngredientAllergyInformation(string activeIngredient, int identity)
    {
        var status = new StatusDto<StatusDto>();
        // One activeIngredient string is matched against both the code and the name, newest record
        // first. Each record becomes one line, using the recorded name or, when that is null, the
        // input string.
        var alerjiler = await _context.EtkinMaddeAlerji
            .Where(x => x.KimlikNo == identity && (x.EtkinMaddeKodu == activeIngredient || x.EtkinMaddeAdi == activeIngredient))
            .OrderByDescending(o => o.IslemTarihi)
            .Select(s => new { s.EtkinMaddeAdi, s.Aciklama })
            .ToListAsync();

        status.Result = new StatusDto
        {
            IsSuccess = alerjiler.Count > 0,
            Msg = string.Join(Environment.NewLine, alerjiler.Select(a =>
                AlerjiMesaji($"{a.EtkinMaddeAdi ?? activeIngredient} etken maddesine", a.Aciklama)))
        };
        return status;
    }

    /// <summary>
    /// Hastanın (kimlik) ilaca (barkod) alerji kaydı
    /// </summary>
    public async Task<StatusDto<StatusDto>> MedicineAllergyInformation(string barcode, int identity)
    {
        var status = new StatusDto<StatusDto>();
        var alerjiler = await _context.IlacAlerji
            .Where(x => x.KimlikNo == identity && x.BarkodNo == barcode)
            .OrderByDescending(o => o.IslemTarihi)
            .Select(s => s.Aciklama)
            .ToListAsync();

        // The product name is looked up only when at least one allergy record exists, so the
        // no-allergy path runs a single query.
        var urunAdi = alerjiler.Count > 0 ? await UrunAdi(barcode) : null;
        status.Result = new StatusDto
        {
            IsSuccess = alerjiler.Count > 0,
            Msg = string.Join(Environment.NewLine, alerjiler.Select(aciklama => AlerjiMesaji($"{urunAdi} ilacına", aciklama)))
        };
        return status;
    }

    /// <summary>
    /// Barkodu verilen ilacın, order'daki (reçete) iptal edilmemiş ilaçlarla geçimsizliği (ECZ_GECIMSIZ_ILACLAR, iki yönde)
    /// </summary>
    public async Task<StatusDto<StatusDto>> ThereIsmedicineIncompatibility(int orderId, string barcode)
    {
        var status = new StatusDto<StatusDto>();
        // Lines in these cancelled states or of these service order kinds are excluded, so only
        // the remaining drug and material lines are compared.
        var iptalDurumlar = new List<OrderStatus?> { OrderStatus.Iptal, OrderStatus.SILINDI, OrderStatus.RecetedenIptalEdildi };
        var hizmetTurleri = new List<OrderType?> { OrderType.Treatment, OrderType.Procedure, OrderType.ProcedureBill, OrderType.Hizmet };

        // Order lines join products on IlacKodu = product Id. Products without a barcode are
        // dropped, and Distinct removes repeated barcode/name pairs.
        var orderIlaclari = await _context.ReceteAyrinti
            .Where(x => x.ReceteNo == orderId && !iptalDurumlar.Contains(x.Durumu) && !hizmetTurleri.Contains(x.OrderTuru))
            .Join(_context.EczUrunKayit, ra => ra.IlacKodu, u => (int?)u.Id, (ra, u) => new { u.BarkodNo, u.UrunAdi })
            .Where(x => x.BarkodNo != null)
            .Distinct()
            .ToListAsync();
        var orderBarkodlari = orderIlaclari.Select(s => s.BarkodNo).ToList();

        // A row in the incompatibility table names two barcodes, so both directions are tried. A
        // row counts whether the given barcode sits in UrunBarkodu or GecimsizUrunBarkodu, as long
        // as the other side is on the order.
        var gecimsizler = await _context.EczGecimsizIlaclar
            .Where(x => (x.UrunBarkodu == barcode && orderBarkodlari.Contains(x.GecimsizUrunBarkodu)) ||
                        (x.GecimsizUrunBarkodu == barcode && orderBarkodlari.Contains(x.UrunBarkodu)))
            .Select(s => new { s.UrunBarkodu, s.GecimsizUrunBarkodu, s.Aciklama })
            .ToListAsync();

        var urunAdi = gecimsizler.Count > 0 ? await UrunAdi(barcode) : null;
        status.Result = new StatusDto
        {
            IsSuccess = gecimsizler.Count > 0,
            Msg = string.Join(Environment.NewLine, gecimsizler.Select(g =>
            {
                // Takes the side that is not the given barcode; for example, given A, the row (B,
                // A) yields B. The query only returned rows whose other barcode is among
                // orderBarkodlari, so First looks it up there.
                var digerBarkod = g.UrunBarkodu == barcode ? g.GecimsizUrunBarkodu : g.UrunBarkodu;
                var digerAdi = orderIlaclari.First(o => o.BarkodNo == digerBarkod).UrunAdi ?? digerBarkod;
                var mesaj = $"{urunAdi} ile order'daki {digerAdi} geçimsizdir.";
                return string.IsNullOrWhiteSpace(g.Aciklama) ? mesaj : $"{mesaj} {g.Aciklama.Trim()}";
            }))
        };
        return status;
    }

    /// <summary>
    /// Servis stoğundaki ürünün (STOK_TAKIP) min / max / kritik miktarını ve birim adedini kaydeder; yeni miat
    /// verildiyse eski miatlı girişlerin son kullanma tarihini yeni miata çeker
    /// </summary>
    public async Task<StatusDto<StatusDto>> InsertStokAyar(StokAyarBilgiDto stokAyar)
    {
        var status = new StatusDto<StatusDto>();
        var stokTakip = await _context.StokTakip.FirstOrDefaultAsync(x => x.Id == stokAyar.Id);
        // A missing stock row is reported as a failure inside Result with no HTTP status set,
        // unlike the NotFound used by ProductWarnings.
        if (stokTakip == null)
        {
            status.Result = new StatusDto
            {
                IsSuccess = false,
                Msg = "Stok kaydı bulunamadı."
            };
            return status;
        }

        // All four settings are overwritten with the request values as given.
        stokTakip.MinMiktar = stokAyar.Minimum;
        stokTakip.MaxMiktar = stokAyar.Maksimum;
        stokTakip.KritikMiktar = stokAyar.Kritik;
        stokTakip.BirimAdeti = stokAyar.BirimAdet;

        // The expiry rewrite runs only when a new date is given and it differs from the old one.
        // Only entry rows ("G") of this stock row are touched.
        if (stokAyar.YeniMiad.HasValue && stokAyar.YeniMiad != stokAyar.EskiMiad)
        {
            var girisler = _context.ServisStokGirisCikis.Where(x => x.StokTakipId == stokTakip.Id && x.DevirGirisCikis == "G");
            if (stokAyar.EskiMiad.HasValue)
            {
                var eskiMiad = stokAyar.EskiMiad.Value.Date;
                // Matching is by calendar day, so time parts on either side are ignored. When
                // EskiMiad is null, the entries without any expiry are the ones rewritten instead.
                girisler = girisler.Where(x => x.SonKullanmaTarihi.Value.Date == eskiMiad);
            }
            else
                girisler = girisler.Where(x => x.SonKullanmaTarihi == null);

            (await girisler.ToListAsync()).ForEach(g => g.SonKullanmaTarihi = stokAyar.YeniMiad.Value.Date);
        }

        // A single SaveChangesAsync persists both the settings and any expiry changes.
        await _context.SaveChangesAsync();
        status.Result = new StatusDto
        {
            IsSuccess = true,
            Msg = "İşlem Başarılı"
        };
        return status;
    }

    /// <summary>
    /// Ürünün besin etkileşimi (ECZ_URUN_KAYIT.BESIN_ETKILESIM_NO → ILAC_BESIN_ETKILESIM)
    /// </summary>
    public async Task<StatusDto<StatusDto>> IsThereaDrugNutrientInteraction(int productCode)
    {
        var status = new StatusDto<StatusDto>();
        var urun = await _context.EczUrunKayit.Where(x => x.Id == productCode)
            .Select(s => new { s.BesinEtkilesimNo }).FirstOrDefaultAsync();
        if (urun == null)
            return status.Set(HttpStatusCode.NotFound, $"ProductId ({productCode}) ait ürün bilgisi bulunamadı.");

        // A product whose BesinEtkilesimNo matches no interaction row yields IsSuccess false with
        // an empty Msg. Only a missing product gives NotFound.
        var etkilesim = await _context.IlacBesinEtkilesim.Where(x => x.Id == urun.BesinEtkilesimNo)
            .Select(s => new { s.Ilac, s.Besin, s.Etkilesim }).FirstOrDefaultAsync();

        status.Result = new StatusDto
        {
            IsSuccess = etkilesim != null,
            Msg = etkilesim == null ? "" : $"{etkilesim.Ilac} - {etkilesim.Besin}: {etkilesim.Etkilesim}"
        };
        return status;
    }

    /// <summary>
    /// Dış ecza takibi için ilaç listesi (ATC, gösterimi kapatılmamış)
    /// </summary>
    public async Task<StatusDto<IEnumerable<OutOfHospitalDrugListDto>>> OutOfHospitalDrugList()
    {
        var status = new StatusDto<IEnumerable<OutOfHospitalDrugListDto>>();
        // An ATC entry is listed only when Goster is null; any value hides it. The list is sorted
        // by name.
        status.Result = await _context.Atc.Where(x => x.Goster == null)
            .OrderBy(o => o.Adi)
            .Select(s => new OutOfHospitalDrugListDto
            {
                Id = s.Id,
                Name = s.Adi,
                BarcodeNo = s.BarkodNo,
                ActiveIngredient = s.EtkenMadde,
                GenericDrugCode = s.IlacJenerikKodu
            }).ToListAsync();
        return status;
    }

    /// <summary>
    /// Servis stoğunda (STOK_TAKIP.STOK_ALT_KODU) tanımlı ürünler: kalan (rezerve olmayan girişlerden), en yakın miat,
    /// min / kritik / max miktar; StockYes ise yalnız stokta olanlar
    /// </summary>
    public async Task<StatusDto<IEnumerable<StockroomProductListDto>>> ListProductsInStock(ListProductsInStockEntry entry)
    {
        var status = new StatusDto<IEnumerable<StockroomProductListDto>>();
        // Limits rows to the requested sub-stock within the institution or shared rows. This same
        // query feeds both the remainder totals and the join below.
        var stokTakip = KurumStokTakip().Where(x => x.StokAltKodu == entry.StockCode);
        var kalanlar = await ServisStokKalanlari(stokTakip);

        // The service-stock name and the institution settings are left joins, so products without
        // them still appear. Settings override the product's EsdegeriniVer and OnayliBitis only
        // when they are non-null.
        var satirlar = await (from st in stokTakip
                              join u in _context.EczUrunKayit on st.IlacKodu equals u.Id
                              join ss in _context.ServisStok on st.StokAltKodu equals ss.Id into ssj
                              from ss in ssj.DefaultIfEmpty()
                              join a in _context.EczUrunKayitAyar.Where(a => a.SabitKurumId == _currentUser.InstutionId)
                                  on u.Id equals a.Id into aj
                              from a in aj.DefaultIfEmpty()
                              select new { st, u, StokAdi = ss.AltStokAdi, AyarEsdegeriniVer = a.EsdegeriniVer, AyarOnayliBitis = a.OnayliBitis })
            .ToListAsync();

        var result = satirlar.Select(s =>
        {
            // Stock rows without unreserved entries are absent from kalanlar. For those,
            // TryGetValue leaves the default tuple, giving Kalan 0 and a null nearest expiry.
            kalanlar.TryGetValue(s.st.Id, out var kalan);
            return new StockroomProductListDto
            {
                Antibiyotik = s.u.Antibiyotik,
                AntibiyotikUyariGun = s.u.AntibiyotikUyariGun,
                BarkodNo = s.u.BarkodNo,
                BirimAdeti = s.u.BirimAdeti,
                Birimi = s.u.Birimi,
                DepoAd = s.StokAdi,
                DepoNo = s.st.StokAltKodu,
                EhuOnayi = s.u.EhuOnayi,
                EsDegeriniVer = s.AyarEsdegeriniVer ?? s.u.EsdegeriniVer,
                EsDegerKodu = s.u.EsdegerUrunGrubu,
                EtkenMadde = s.u.EtkenMadde,
                GelirKodu = s.u.GelirKodu,
                GrupAd = s.u.GrupAdi,
                GrupKod = s.u.GrupKodu,
                HastaBazliMalzeme = s.u.HastaBazliMalzeme,
                IsiktanEtkilenir = s.u.IsiktanEtkilenir,
                Kalan = kalan.Kalan,
                KullanimAcTok = s.u.KullanimAcTok,
                KullanimSekli = s.u.KullanimSekli,
                OnayliBitis = s.AyarOnayliBitis ?? s.u.OnayliBitis,
                ProfilaksideUygulanabilir = s.u.ProfilaksideUygulanabilir,
                ReceteTuru = s.u.ReceteTuru,
                ServistekiBirimi = s.u.Unite,
                UbbBarkodno = s.u.UbbBarkodNo,
                UrunAd = s.u.UrunAdi,
                UrunKod = s.u.UrunKodu,
                UrunId = s.u.Id,
                UrunUyarilari = s.u.UrunUyarilari,
                Uyusturucu = s.u.Uyusturucu,
                TpnAmbalajMiktari = s.u.TpnAmbalajMiktari,
                SatisFiyati = s.u.SatisFiyati,
                EnyakinMiat = kalan.EnYakinMiat,
                MinMiktar = s.st.MinMiktar,
                KritikMiktar = s.st.KritikMiktar,
                MaxMiktar = s.st.MaxMiktar
            };
        });

        // StockYes filters in memory after the join, so it trims the returned rows, not the
        // database query.
        if (entry.StockYes)
            result = result.Where(x => x.Kalan > 0);

        status.Result = result.OrderBy(o => o.UrunAd).ToList();
        return status;
    }

    /// <summary>
    /// Barkodu (ya da UBB barkodu) verilen ürünün kurumdaki eczane depoları ve servis stoklarındaki mevcudu
    /// </summary>
    public async Task<StatusDto<ProductStockInformationByBarcodeResponse>> ProductStockInformationByBarcode(string barcode)
    {
        var status = new StatusDto<ProductStockInformationByBarcodeResponse>();
        var response = new ProductStockInformationByBarcodeResponse();
        // Result is set first so that every return carries a response. Failure is signalled
        // through response.Success, not through an HTTP status.
        status.Result = response;

        // The barcode may match either the regular or the UBB barcode, and several products can
        // match, so all their ids are collected.
        var urunler = await _context.EczUrunKayit.Where(x => x.BarkodNo == barcode || x.UbbBarkodNo == barcode)
            .Select(s => new { s.Id, s.UrunAdi }).ToListAsync();
        if (urunler.Count == 0)
        {
            response.Success = false;
            response.Message = $"{barcode} barkoduna ait ürün bulunamadı.";
            return status;
        }

        var urunIdleri = urunler.Select(s => s.Id).ToList();
        var yil = DateTime.Now.Year;
        // Depot stock comes from VUrunListesi rows for the current calendar year that have a
        // positive Kalan in the user's institution. A null DepoNo is reported as Id 0.
        var depolar = await _context.VUrunListesi
            .Where(x => urunIdleri.Contains(x.Id) && x.Yil == yil && x.Kalan > 0 && x.SabitKurumId == _currentUser.InstutionId)
            .OrderBy(o => o.DepoAdi)
            .Select(s => new ProductStockListByBarcode
            {
                Id = s.DepoNo ?? 0,
                Name = s.DepoAdi,
                ProductId = s.Id,
                Type = StokTuruEczaneDeposu,
                TypeName = "Eczane Deposu",
                Stock = s.Kalan
            }).ToListAsync();
        response.ProductStockListByBarcode.AddRange(depolar);

        var stokTakip = KurumStokTakip().Where(x => urunIdleri.Contains(x.IlacKodu ?? 0));
        var kalanlar = await ServisStokKalanlari(stokTakip);
        var servisStoklari = await (from st in stokTakip
                                    join ss in _context.ServisStok on st.StokAltKodu equals ss.Id into ssj
                                    from ss in ssj.DefaultIfEmpty()
                                    select new { st.Id, st.IlacKodu, ss.AltStokAdi }).ToListAsync();
        // Only stock rows with a positive computed remainder are listed. Indexing kalanlar by s.Id
        // comes after the TryGetValue check has found that key.
        response.ProductStockListByBarcode.AddRange(servisStoklari
            .Where(s => kalanlar.TryGetValue(s.Id, out var k) && k.Kalan > 0)
            .OrderBy(o => o.AltStokAdi)
            .Select(s => new ProductStockListByBarcode
            {
                Id = s.Id,
                Name = s.AltStokAdi,
                ProductId = s.IlacKodu ?? 0,
                Type = StokTuruServisStogu,
                TypeName = "Servis Stoğu",
                Stock = kalanlar[s.Id].Kalan
            }));

        response.Success = true;
        response.Message = "İşlem Başarılı";
        return status;
    }

    /// <summary>
    /// İTS karekodunu (GS1 DataMatrix) çözer: (01) GTIN, (21) seri no, (17) son kullanma tarihi (YYAAGG), (10) parti no.
    /// Zorunlu: barkodun ürün kaydında karekod zorunlu (QR_KOD_ZORUNLU = T)
    /// </summary>
    public async Task<StatusDto<QrCode>> QrKodeParsing(string qrcode)
    {
        var status = new StatusDto<QrCode>();
        // Parsing and validation errors share one path. The first error found becomes a BadRequest
        // with the reason appended.
        var alanlar = KarekodAlanlari(qrcode, out var hata);
        if (hata == null)
            hata = KarekodDogrula(alanlar);
        if (hata != null)
            return status.Set(HttpStatusCode.BadRequest, "Karekod okunamadı: " + hata);

        // GTIN-14'ün baştaki 0'ı atılınca ürünün (EAN-13) barkodu kalır; ürün kayıtlarında barkod bu biçimdedir
        var gtin = alanlar["01"];
        // Example: 01234567890128 becomes 1234567890128. A GTIN without a leading zero stays at 14
        // digits.
        var barkod = gtin.StartsWith('0') ? gtin[1..] : gtin;

        status.Result = new QrCode
        {
            Gtin = barkod,
            SerialNumber = alanlar["21"],
            ExpireDate = KarekodTarihi(alanlar["17"]),
            LotNumber = alanlar["10"],
            Zorunlu = await _context.EczUrunKayit.AnyAsync(x => x.BarkodNo == barkod && x.QrKodZorunlu == "T")
        };
        return status;
    }

    /// <summary>
    /// Karekodun uygulama tanımlayıcılarına (AI) göre alanları. Ham biçim: "01"+14 hane, "17"+6 hane sabit uzunlukta;
    /// "21" ve "10" değişken uzunlukta, GS (0x1D) ya da kodun sonuyla biter. Okuyucunun eklediği "]d2" öneki atılır.
    /// Basılı biçim "(01)...(21)...(17)...(10)..." de okunur.
    /// </summary>
    private static Dictionary<string, string> KarekodAlanlari(string karekod, out string hata)
    {
        hata = null;
        var alanlar = new Dictionary<string, string>();
        // Null input is treated as empty and yields no fields, which KarekodDogrula then rejects
        // because the GTIN is missing.
        var kod = (karekod ?? "").Trim();
        if (kod.StartsWith("]d2"))
            kod = kod[3..];

        // The matches must concatenate back to the whole string, so stray text before or between
        // fields is an error. Unlike the raw form, any two-digit AI is accepted here, and each
        // value is trimmed of GS at both ends.
        if (kod.StartsWith('('))
        {
            var eslesmeler = Regex.Matches(kod, @"\((\d{2})\)([^(]*)");
            if (string.Concat(eslesmeler.Select(m => m.Value)) != kod)
            {
                hata = "parantezli alanlar çözülemedi.";
                return alanlar;
            }
            foreach (Match m in eslesmeler)
                alanlar[m.Groups[1].Value] = m.Groups[2].Value.Trim(GrupAyirici);
            return alanlar;
        }

        // In the raw form, i always points at the next AI, and GS characters between fields are
        // skipped.
        var i = 0;
        while (i < kod.Length)
        {
            if (kod[i] == GrupAyirici)
            {
                i++;
                continue;
            }
            // A single leftover character cannot form a two-digit AI.
            if (i + 2 > kod.Length)
            {
                hata = $"{i + 1}. karakterde eksik uygulama tanımlayıcısı.";
                return alanlar;
            }

            var ai = kod.Substring(i, 2);
            i += 2;
            int uzunluk;
            switch (ai)
            {
                case "01":
                    uzunluk = 14;
                    break;
                case "17":
                    uzunluk = 6;
                    break;
                case "21":
                case "10":
                    // A variable field runs to the next GS or to the end of the code. Example:
                    // "21ABC", then GS, then "10X" gives 21 = ABC; the GS is skipped, then 10 = X.
                    var son = kod.IndexOf(GrupAyirici, i);
                    uzunluk = (son < 0 ? kod.Length : son) - i;
                    break;
                default:
                    hata = $"tanınmayan uygulama tanımlayıcısı ({ai}).";
                    return alanlar;
            }
            // A fixed-length field cut short by the end of the string is reported as an error
            // rather than truncated.
            if (i + uzunluk > kod.Length)
            {
                hata = $"({ai}) alanı eksik.";
                return alanlar;
            }
            // A repeated AI overwrites the earlier value.
            alanlar[ai] = kod.Substring(i, uzunluk);
            i += uzunluk;
        }
        return alanlar;
    }

    /// <summary>
    /// Checks the fields in the order 01, 21, 17, 10 and returns the first failure message, or null
    /// when all pass. The length limits of 1 to 20 count characters as parsed.
    /// </summary>
    private static string KarekodDogrula(Dictionary<string, string> alanlar)
    {
        if (!alanlar.TryGetValue("01", out var gtin) || !Regex.IsMatch(gtin, @"^\d{14}$"))
            return "GTIN (01) 14 haneli olmalı.";
        if (!alanlar.TryGetValue("21", out var seri) || seri.Length is 0 or > 20)
            return "seri numarası (21) 1-20 karakter olmalı.";
        if (!alanlar.TryGetValue("17", out var miat) || KarekodTarihi(miat) == null)
            return "son kullanma tarihi (17) YYAAGG biçiminde olmalı.";
        if (!alanlar.TryGetValue("10", out var parti) || parti.Length is 0 or > 20)
            return "parti numarası (10) 1-20 karakter olmalı.";
        return null;
    }

    /// <summary>
    /// GS1 tarihi YYAAGG; gün 00 ise ayın son günü
    /// </summary>
    private static DateTime? KarekodTarihi(string yyaagg)
    {
        // Example: "240200" gives year 2024 and month 2, and day 0 becomes 29 because that
        // February has 29 days. A month of 13, or a day past the month's end, returns null. Years
        // are always read as 2000 to 2099.
        if (!Regex.IsMatch(yyaagg, @"^\d{6}$"))
            return null;
        var yil = 2000 + int.Parse(yyaagg[..2], CultureInfo.InvariantCulture);
        var ay = int.Parse(yyaagg.Substring(2, 2), CultureInfo.InvariantCulture);
        var gun = int.Parse(yyaagg.Substring(4, 2), CultureInfo.InvariantCulture);
        if (ay is < 1 or > 12)
            return null;
        var ayinGunu = DateTime.DaysInMonth(yil, ay);
        if (gun == 0)
            gun = ayinGunu;
        return gun > ayinGunu ? null : new DateTime(yil, ay, gun);
    }

    /// <summary>
    /// Builds one allergy line. A blank description leaves just the base sentence; otherwise the
    /// trimmed description is appended.
    /// </summary>
    private static string AlerjiMesaji(string neye, string aciklama)
    {
        var mesaj = $"Hastanın {neye} alerjisi var.";
        return string.IsNullOrWhiteSpace(aciklama) ? mesaj : $"{mesaj} {aciklama.Trim()}";
    }

    /// <summary>
    /// The name falls back from the product record, to the ATC list, to the barcode itself.
    /// </summary>
    private async Task<string> UrunAdi(string barkod)
    {
        return await _context.EczUrunKayit.Where(x => x.BarkodNo == barkod).Select(s => s.UrunAdi).FirstOrDefaultAsync()
               ?? await _context.Atc.Where(x => x.BarkodNo == barkod).Select(s => s.Adi).FirstOrDefaultAsync()
               ?? barkod;
    }

    /// <summary>
    /// Rows with no institution are shared, so they are included for every institution alongside
    /// the user's own rows.
    /// </summary>
    private IQueryable<StokTakip> KurumStokTakip()
    {
        return _context.StokTakip.Where(x => x.SabitKurumId == null || x.SabitKurumId == _currentUser.InstutionId);
    }

    /// <summary>
    /// Servis stoğu kalanları (stok takip no → kalan, en yakın miat): rezerve olmayan (ORDER_AYRINTI_NO boş) "G" girişlerinin
    /// miktarından, girişe bağlı (GIRIS_DETAY_NO) çıkışların toplamı düşülür
    /// </summary>
    private async Task<Dictionary<int, (float Kalan, DateTime? EnYakinMiat)>> ServisStokKalanlari(IQueryable<StokTakip> stokTakip)
    {
        // Each unreserved entry row carries the sum of the exits linked to it through
        // GirisDetayNo, computed as a subquery within the same database query.
        var girisler = await (from g in _context.ServisStokGirisCikis
                              join st in stokTakip on g.StokTakipId equals st.Id
                              where g.DevirGirisCikis == "G" && g.OrderAyrintiNo == null
                              select new
                              {
                                  st.Id,
                                  g.Miktar,
                                  g.SonKullanmaTarihi,
                                  Cikan = _context.ServisStokGirisCikis.Where(c => c.GirisDetayNo == g.Id).Sum(c => c.Miktar)
                              }).ToListAsync();

        // For each stock row, Kalan sums entry minus exits over all its entries; a null amount or
        // exit sum counts as 0. EnYakinMiat is the earliest expiry among entries with something
        // left, and it is null when none have any. Example: entries 10 (exits 10) and 5 (exits 2)
        // give Kalan 3 and the second entry's expiry.
        return girisler.GroupBy(g => g.Id).ToDictionary(grp => grp.Key, grp =>
        {
            var kalanlar = grp.Select(g => new { Kalan = (g.Miktar ?? 0) - (g.Cikan ?? 0), g.SonKullanmaTarihi }).ToList();
            return (kalanlar.Sum(k => k.Kalan), kalanlar.Where(k => k.Kalan > 0).Min(k => k.SonKullanmaTarihi));
        });
    }
}
