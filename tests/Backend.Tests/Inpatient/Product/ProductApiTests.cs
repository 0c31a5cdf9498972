/*
 * Exercises the product endpoints of the running Inpatient API over HTTP. Each test first writes
 * its own rows through a fresh EF context (AddAsync, ProductAsync, VisitAsync, ServiceStockAsync),
 * then calls an endpoint and checks the JSON answer or the rows saved afterwards. Test data
 * carries random codes, barcodes and unique names, so the assertions filter down to their own rows
 * in tables that other runs share. Rows must be saved in dependency order, because
 * database-generated ids are read back from the saved objects and used by later rows and URLs.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using Backend.Tests.Inpatient.Api;
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Api.Model.Dto.Response;
using LanroNix.Inpatient.Api.Model.Dto.Stock;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Model.Dto;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace Backend.Tests.Inpatient.Product;

/// <summary>The product jobs (ProductController) of the Inpatient API, asked over HTTP of the running program, on rows
/// each test inserts. Needs `bash db/setup.sh`.</summary>
public class ProductApiTests : IClassFixture<InpatientApiFixture>
{
    private readonly InpatientApiFixture _api;

    public ProductApiTests(InpatientApiFixture api) => _api = api;

    [Fact]
    public async Task Usage_list_holds_the_active_constants_of_skrs_368_in_display_order()
    {
        // The upper bound leaves room for first + 2 without passing int.MaxValue, and the high
        // range keeps these codes apart from other constants in the shared table.
        int first = Random.Shared.Next(100_000_000, int.MaxValue - 2);
        await AddAsync(new SkrsSabit { Id = 368, Kodu = first, Aktif = 1, AlanAdi = "Damar içi", GosterimSirasi = 2 },
            new SkrsSabit { Id = 368, Kodu = first + 1, Aktif = 1, AlanAdi = "Ağızdan", GosterimSirasi = 1 },
            new SkrsSabit { Id = 368, Kodu = first + 2, Aktif = 0, AlanAdi = "Pasif", GosterimSirasi = 0 });

        var list = await _api.GetJsonAsync<List<SkrsFixedDto>>("Product/UsageList");

        // Only this test's three codes are kept. The active rows come back by GosterimSirasi, so
        // first + 1 (order 1) comes before first (order 2), and the inactive first + 2 is left
        // out.
        Assert.Equal(new decimal[] { first + 1, first }, list.Where(x => x.Code >= first && x.Code <= first + 2).Select(x => x.Code));
    }

    [Theory]
    [InlineData("K", true)]
    [InlineData("E", false)]
    public async Task Warnings_hold_the_product_notes_and_for_a_woman_the_pregnancy_warning(string sex, bool pregnancyWarning)
    {
        // The "T" flags turn on the high-risk and pregnancy notes, and the product's own warning
        // text is expected to open the message.
        var product = await ProductAsync(u => { u.UrunUyarilari = "Yemekten sonra."; u.YuksekRiskliIlac = "T"; u.GebelikteKullanilmaz = "T"; });
        var visit = await VisitAsync(sex);

        var answer = await _api.GetJsonAsync<StatusDto>($"Product/Warnings?productId={product.Id}&visitId={visit.Id}");

        Assert.True(answer.IsSuccess);
        Assert.StartsWith("Yemekten sonra.", answer.Msg);
        Assert.Contains("Yüksek riskli", answer.Msg);
        // Per the InlineData, the visit sex "K" draws the pregnancy warning and "E" does not.
        Assert.Equal(pregnancyWarning, answer.Msg.Contains("Gebelikte kullanılmaz"));
    }

    [Fact]
    public async Task Allergy_information_finds_the_patients_active_ingredient_and_drug_allergies()
    {
        var patient = await VisitAsync("K");
        string code = InpatientApiFixture.Unique("EM"), barcode = NewBarcode();
        await AddAsync(new EtkinMaddeAlerji { KimlikNo = patient.KimlikId, EtkinMaddeKodu = code, EtkinMaddeAdi = "PARASETAMOL " + code, Aciklama = "Döküntü" },
            new IlacAlerji { KimlikNo = patient.KimlikId, BarkodNo = barcode, Aciklama = "Ürtiker" });

        var byCode = await _api.GetJsonAsync<StatusDto>($"Product/ActiveIngredientAllergyInformation?activeIngredient={code}&identity={patient.KimlikId}");
        // The name holds a space, so it is escaped for the query string. The same allergy row must
        // also match by name.
        var byName = await _api.GetJsonAsync<StatusDto>($"Product/ActiveIngredientAllergyInformation?activeIngredient={Uri.EscapeDataString("PARASETAMOL " + code)}&identity={patient.KimlikId}");
        var drug = await _api.GetJsonAsync<StatusDto>($"Product/AllergyInformation?barcode={barcode}&identity={patient.KimlikId}");
        // The next identity number has no drug allergy for this random barcode, so the answer is
        // not a success.
        var otherPatient = await _api.GetJsonAsync<StatusDto>($"Product/AllergyInformation?barcode={barcode}&identity={patient.KimlikId + 1}");

        Assert.Equal($"Hastanın PARASETAMOL {code} etken maddesine alerjisi var. Döküntü", byCode.Msg);
        Assert.True(byName.IsSuccess);
        Assert.True(drug.IsSuccess);
        Assert.EndsWith("ilacına alerjisi var. Ürtiker", drug.Msg);
        Assert.False(otherPatient.IsSuccess);
    }

    /// <summary>
    /// Covers the pair stored in both column orders, plus a cancelled order line, which must not
    /// count as incompatible.
    /// </summary>
    [Theory]
    [InlineData(false, OrderStatus.Acik, true)]
    [InlineData(true, OrderStatus.Acik, true)]
    [InlineData(false, OrderStatus.Iptal, false)]
    public async Task Incompatibility_is_found_either_way_against_the_orders_lines_that_are_not_cancelled(bool storedReversed,
        OrderStatus lineStatus, bool incompatible)
    {
        var asked = await ProductAsync(u => u.UrunAdi = "Seftriakson");
        var inOrder = await ProductAsync(u => u.UrunAdi = "Kalsiyum");
        var order = new Recete { KayitTarihi = DateTime.Now };
        // The order is saved in the same call as the incompatibility row, so order.Id exists
        // before the order line below refers to it.
        await AddAsync(order, new EczGecimsizIlaclar
        {
            UrunBarkodu = storedReversed ? inOrder.BarkodNo : asked.BarkodNo,
            GecimsizUrunBarkodu = storedReversed ? asked.BarkodNo : inOrder.BarkodNo,
            Aciklama = "Aynı hattan verilmez."
        });
        await AddAsync(new ReceteAyrinti { ReceteNo = order.Id, IlacKodu = inOrder.Id, Durumu = lineStatus, OrderTuru = OrderType.Drug });

        var answer = await _api.GetJsonAsync<StatusDto>($"Product/Incompatibility?orderId={order.Id}&barcode={asked.BarkodNo}");

        Assert.Equal(incompatible, answer.IsSuccess);
        if (incompatible)
            Assert.Equal($"{asked.UrunAdi} ile order'daki {inOrder.UrunAdi} geçimsizdir. Aynı hattan verilmez.", answer.Msg);
    }

    /// <summary>
    /// ServiceStockAsync adds a 10-unit entry, and this test adds two 5-unit entries. Only the
    /// entry whose expiry equals EskiMiad should get YeniMiad.
    /// </summary>
    [Fact]
    public async Task Insert_stok_ayar_sets_the_limits_and_moves_the_old_expiry_to_the_new_one()
    {
        var (tracking, _) = await ServiceStockAsync(await ProductAsync(), 10, 0);
        DateTime oldExpiry = DateTime.Today.AddMonths(3), otherExpiry = DateTime.Today.AddMonths(8), newExpiry = DateTime.Today.AddMonths(4);
        await AddAsync(new ServisStokGirisCikis { DevirGirisCikis = "G", StokTakipId = tracking.Id, Miktar = 5, SonKullanmaTarihi = oldExpiry },
            new ServisStokGirisCikis { DevirGirisCikis = "G", StokTakipId = tracking.Id, Miktar = 5, SonKullanmaTarihi = otherExpiry });

        var response = await _api.Client.PostAsJsonAsync("Product/InsertStokAyar",
            new StokAyarBilgiDto { Id = tracking.Id, Minimum = 2, Maksimum = 40, Kritik = 5, BirimAdet = 1, EskiMiad = oldExpiry, YeniMiad = newExpiry });

        Assert.True((await response.Content.ReadFromJsonAsync<StatusDto>(InpatientApiFixture.JsonOptions))!.IsSuccess);
        await using var context = _api.NewContext();
        var saved = await context.StokTakip.SingleAsync(x => x.Id == tracking.Id);
        // MaxMiktar is compared as a long (40L), so the tuple types match.
        Assert.Equal((2, 40L, 5, 1), (saved.MinMiktar, saved.MaxMiktar, saved.KritikMiktar, saved.BirimAdeti));
        // Filtering on Miktar == 5 drops the helper's 10-unit entry. The expected result is
        // [today+4 months, today+8 months]: the +3-month expiry was moved and the +8-month one was
        // left alone.
        var expiries = await context.ServisStokGirisCikis.Where(x => x.StokTakipId == tracking.Id && x.Miktar == 5)
            .Select(x => x.SonKullanmaTarihi).OrderBy(x => x).ToListAsync();
        Assert.Equal(new DateTime?[] { newExpiry, otherExpiry }, expiries);
    }

    [Fact]
    public async Task Nutrient_interaction_is_the_one_the_product_points_at()
    {
        var interaction = new IlacBesinEtkilesim { Ilac = "VARFARIN", Besin = "Ispanak", Etkilesim = "K vitamini etkiyi azaltır." };
        // The interaction is saved first so that its generated Id can be put on the product.
        await AddAsync(interaction);
        var product = await ProductAsync(u => u.BesinEtkilesimNo = interaction.Id);
        var without = await ProductAsync();

        var answer = await _api.GetJsonAsync<StatusDto>($"Product/IsThereaNutrientInteraction?productCode={product.Id}");
        var none = await _api.GetJsonAsync<StatusDto>($"Product/IsThereaNutrientInteraction?productCode={without.Id}");

        Assert.Equal((true, "VARFARIN - Ispanak: K vitamini etkiyi azaltır."), (answer.IsSuccess, answer.Msg));
        Assert.False(none.IsSuccess);
    }

    [Fact]
    public async Task Out_of_hospital_drug_list_holds_the_shown_atc_drugs()
    {
        var shown = new Atc { Adi = InpatientApiFixture.Unique("Parol"), BarkodNo = NewBarcode(), EtkenMadde = "PARASETAMOL", IlacJenerikKodu = "J1" };
        // Setting Goster = 1 is what hides this ATC row. The shown row leaves Goster unset.
        var hidden = new Atc { Adi = InpatientApiFixture.Unique("Gizli"), BarkodNo = NewBarcode(), Goster = 1 };
        await AddAsync(shown, hidden);

        var list = await _api.GetJsonAsync<List<OutOfHospitalDrugListDto>>("Product/OutOfHospitalDrugList");

        var row = Assert.Single(list, x => x.Id == shown.Id);
        Assert.Equal((shown.Adi, shown.BarkodNo, "PARASETAMOL", "J1"), (row.Name, row.BarcodeNo, row.ActiveIngredient, row.GenericDrugCode));
        Assert.DoesNotContain(list, x => x.Id == hidden.Id);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public async Task Products_in_stock_show_the_unreserved_stock_left_and_the_limits(bool stockYes)
    {
        // This gives 10 units entered and 4 issued, so 6 are left.
        var (tracking, stock) = await ServiceStockAsync(await ProductAsync(), entered: 10, issued: 4);
        // This extra 5-unit entry is tied to an order line (OrderAyrintiNo), so it must not raise
        // the remaining amount above 6.
        await AddAsync(new ServisStokGirisCikis { DevirGirisCikis = "G", StokTakipId = tracking.Id, Miktar = 5, OrderAyrintiNo = 1 });
        // A second product in the same stock with no movements. It is listed only when StockYes is
        // false.
        var (empty, _) = await ServiceStockAsync(await ProductAsync(), entered: 0, issued: 0, stock);

        var list = await _api.GetJsonAsync<List<StockroomProductListDto>>($"Product/ListProductsInStock?StockCode={stock.Id}&StockYes={stockYes}");

        var row = Assert.Single(list, x => x.UrunId == tracking.IlacKodu);
        // The limits 3 and 30 are the ones ServiceStockAsync sets.
        Assert.Equal((6f, 3f, 30f, stock.AltStokAdi), (row.Kalan, row.MinMiktar, row.MaxMiktar, row.DepoAd));
        Assert.Equal(!stockYes, list.Any(x => x.UrunId == empty.IlacKodu));
    }

    [Fact]
    public async Task Barcode_stock_information_lists_the_depots_and_service_stocks_holding_the_product()
    {
        var product = await ProductAsync();
        var depot = new EczDepolar { DepoAdi = InpatientApiFixture.Unique("Eczane"), SabitKurumId = _api.InstitutionId };
        await AddAsync(depot);
        await AddAsync(new EczUrunGiris { UrunKodu = product.Id, DepoNo = depot.Id, Yil = DateTime.Today.Year, GirisMiktari = 50 });
        var (tracking, stock) = await ServiceStockAsync(product, entered: 7, issued: 0);

        var answer = await _api.GetJsonAsync<ProductStockInformationByBarcodeResponse>($"Product/BarcodeStockInformation/{product.BarkodNo}");

        Assert.True(answer.Success);
        // The depot row comes first with type 1 and its 50-unit entry, then the service stock with
        // type 2 and its 7-unit entry.
        Assert.Equal(new (int, string, int, float?)[] { (depot.Id, depot.DepoAdi, 1, 50f), (tracking.Id, stock.AltStokAdi, 2, 7f) },
            answer.ProductStockListByBarcode.Select(x => (x.Id, x.Name, x.Type, x.Stock)));
    }

    [Fact]
    public async Task Unknown_barcode_is_answered_as_not_found()
    {
        // The barcode is random and never saved, so no product matches it.
        string barcode = NewBarcode();

        var answer = await _api.GetJsonAsync<ProductStockInformationByBarcodeResponse>($"Product/BarcodeStockInformation/{barcode}");

        Assert.False(answer.Success);
        Assert.Equal($"{barcode} barkoduna ait ürün bulunamadı.", answer.Message);
        Assert.Empty(answer.ProductStockListByBarcode);
    }

    /// <summary>
    /// The three GS1 layouts are raw with group separators, with a symbology prefix, and with
    /// bracketed AIs. Day 00 in 270600 gives the last day of the month (2027-06-30), and 280229
    /// checks a leap day.
    /// </summary>
    [Theory]
    [InlineData("01{0}21{1}\u001d17270600\u001d10{2}", 2027, 6, 30)]
    [InlineData("]d201{0}1728111510{2}\u001d21{1}", 2028, 11, 15)]
    [InlineData("(01){0}(21){1}(17)280229(10){2}", 2028, 2, 29)]
    public async Task Qr_code_is_parsed_into_barcode_serial_expiry_and_lot(string format, int year, int month, int day)
    {
        var product = await ProductAsync(u => u.QrKodZorunlu = "T");
        // The 13-digit barcode with a leading 0 becomes the 14-digit GTIN. The parsed Gtin is
        // expected back without that 0.
        string code = string.Format(format, "0" + product.BarkodNo, "SN77A", "LOT-9");

        var qr = await _api.GetJsonAsync<QrCode>("Product/QrKodeParsing/" + Uri.EscapeDataString(code));

        Assert.Equal((product.BarkodNo, "SN77A", new DateTime(year, month, day), "LOT-9", true),
            (qr.Gtin, qr.SerialNumber, qr.ExpireDate, qr.LotNumber, qr.Zorunlu));
    }

    /// <summary>
    /// The cases are a GTIN cut short, an unknown AI 99, month 13 in 271301, and a code with no lot
    /// field (10) at all.
    /// </summary>
    [Theory]
    [InlineData("0108699", "(01) alanı eksik.")]
    [InlineData("99123", "tanınmayan uygulama tanımlayıcısı (99).")]
    [InlineData("010869997000001121SN\u001d17271301\u001d10L", "son kullanma tarihi (17) YYAAGG biçiminde olmalı.")]
    [InlineData("010869997000001121SN\u001d17270101", "parti numarası (10) 1-20 karakter olmalı.")]
    public async Task Malformed_qr_code_is_a_bad_request_naming_the_fault(string code, string fault)
    {
        var response = await _api.Client.GetAsync("Product/QrKodeParsing/" + Uri.EscapeDataString(code));

        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        // The refusal arrives as a problem-details body, and its title carries the fault.
        using var problem = JsonDocument.Parse(await response.Content.ReadAsStringAsync());
        Assert.Equal("Karekod okunamadı: " + fault, problem.RootElement.GetProperty("title").GetString());
    }

    [Fact]
    public async Task Batch_request_is_added_filled_approved_unapproved_and_listed()
    {
        var service = new ServisAlt { ServisAdi = InpatientApiFixture.Unique("Dahiliye"), SabitKurumId = _api.InstitutionId };
        await AddAsync(service);
        var stock = new ServisStok { AltStokAdi = InpatientApiFixture.Unique("Stok"), StokAdi = service.Id };
        var depot = new EczDepolar { DepoAdi = InpatientApiFixture.Unique("Eczane"), SabitKurumId = _api.InstitutionId };
        var product = await ProductAsync();
        await AddAsync(stock, depot);
        await AddAsync(new EczUrunGiris { UrunKodu = product.Id, DepoNo = depot.Id, Yil = DateTime.Today.Year, GirisMiktari = 50 });
        // The ApprovalStatus value is appended per call. The date window runs from yesterday to
        // tomorrow, so today's request falls inside it.
        string list = $"Product/BatchRequest/List?ServiceId={service.Id}&StartDate={DateTime.Today.AddDays(-1):yyyy-MM-dd}&FinishDate={DateTime.Today.AddDays(1):yyyy-MM-dd}&ApprovalStatus=";

        // The request body property names must stay spelled as the endpoint binds them.
        var added = await PostAsync<BatchRequestResponse>("Product/BatchRequest/Add", new { stockId = stock.Id, groupType = 1 });
        var line = await PostAsync<BatchRequestProductAddResponse>("Product/BatchRequest/ProductAdd",
            new { reqquestId = added.Id, productId = product.Id, quntity = 3, warehouseId = depot.Id });
        var open = await _api.GetJsonAsync<List<BatchRequestListDto>>(list + 0);
        Assert.Equal(HttpStatusCode.NoContent, (await _api.Client.PostAsync($"Product/BatchRequest/Approval/{added.Id}", null)).StatusCode);
        var approved = await _api.GetJsonAsync<List<BatchRequestListDto>>(list + 1);
        // This add comes after approval, so it must be refused with the status message and leave
        // the first line's quantity as it is.
        var lateLine = await PostAsync<BatchRequestProductAddResponse>("Product/BatchRequest/ProductAdd",
            new { reqquestId = added.Id, productId = product.Id, quntity = 1, warehouseId = depot.Id });
        await _api.Client.PostAsync($"Product/BatchRequest/RemoveApproval/{added.Id}", null);
        // After approval is removed, the request is still listed under status 1, but as Deleted.
        var removed = await _api.GetJsonAsync<List<BatchRequestListDto>>(list + 1);

        Assert.True(added.Success && line.Success);
        Assert.Equal(PharmacyRequestStatus.TamAcik, Assert.Single(open).Status);
        Assert.Equal(PharmacyRequestStatus.Exists, Assert.Single(approved).Status);
        Assert.Equal("İstemin durumu Exists olduğundan dolayı ürün eklenemedi.", lateLine.Message);
        Assert.Equal(PharmacyRequestStatus.Deleted, Assert.Single(removed).Status);
        await using var context = _api.NewContext();
        // The stored line keeps the quantity 3 from the first add.
        Assert.Equal(3f, (await context.TopluIstemAyrinti.SingleAsync(x => x.Id == line.Id)).Adet);
    }

    [Fact]
    public async Task Batch_request_product_the_depot_does_not_hold_is_refused_with_the_stock_checks_message()
    {
        // BatchRequestSvc.ProductAdd answered with the status's "Success" instead of IsThereStock's message.
        var stock = new ServisStok { AltStokAdi = InpatientApiFixture.Unique("Stok"), StokAdi = 1 };
        // No EczUrunGiris row is added for this depot, so the stock check finds no product there.
        var depot = new EczDepolar { DepoAdi = InpatientApiFixture.Unique("Eczane"), SabitKurumId = _api.InstitutionId };
        var product = await ProductAsync();
        await AddAsync(stock, depot);
        var added = await PostAsync<BatchRequestResponse>("Product/BatchRequest/Add", new { stockId = stock.Id, groupType = 1 });

        var line = await PostAsync<BatchRequestProductAddResponse>("Product/BatchRequest/ProductAdd",
            new { reqquestId = added.Id, productId = product.Id, quntity = 1, warehouseId = depot.Id });

        Assert.Equal((false, "Ürün bulunamadı."), (line.Success, line.Message));
    }

    /// <summary>
    /// Gives "869" plus a 10-digit number, a 13-character barcode. NextInt64's upper bound is
    /// exclusive, so the number never grows to 11 digits.
    /// </summary>
    private static string NewBarcode() => "869" + Random.Shared.NextInt64(1_000_000_000, 9_999_999_999);

    /// <summary>
    /// Each call uses its own context. SaveChangesAsync writes the generated ids back onto the
    /// passed objects, and callers rely on those ids right after.
    /// </summary>
    private async Task AddAsync(params object[] rows)
    {
        await using var context = _api.NewContext();
        context.AddRange(rows);
        await context.SaveChangesAsync();
    }

    /// <summary>
    /// The overrides run before the insert, so they are part of the saved row.
    /// </summary>
    private async Task<EczUrunKayit> ProductAsync(Action<EczUrunKayit> set = null)
    {
        var product = new EczUrunKayit { UrunAdi = InpatientApiFixture.Unique("Urun"), UrunKodu = "U1", BarkodNo = NewBarcode(), Birimi = "AD" };
        set?.Invoke(product);
        await AddAsync(product);
        return product;
    }

    /// <summary>
    /// The patient must be saved before the visit because the visit needs the generated patient Id.
    /// The same sex code goes on both rows.
    /// </summary>
    private async Task<Onkayit> VisitAsync(string sex)
    {
        var patient = new KimlikBilgileri { PatientName = InpatientApiFixture.Unique("Hasta"), Surname = "Deneme", Sex = sex };
        await AddAsync(patient);
        var visit = new Onkayit { Cinsiyet = sex, Geldi = 1, KayitTarihi = DateTime.Now, KimlikId = patient.Id, PolSer = 0, PolSerAlt = 0, YatPol = "Y" };
        await AddAsync(visit);
        return visit;
    }

    /// <summary>The product in a service stock (a new one unless given) with limits 3 / 10 / 30, an entry of
    /// <paramref name="entered"/> and an issue of <paramref name="issued"/> from it.</summary>
    private async Task<(StokTakip, ServisStok)> ServiceStockAsync(EczUrunKayit product, int entered, int issued, ServisStok stock = null)
    {
        // When a stock is passed in, several products can share it.
        if (stock == null)
        {
            stock = new ServisStok { AltStokAdi = InpatientApiFixture.Unique("Stok"), StokAdi = 1, SabitKurumId = _api.InstitutionId };
            await AddAsync(stock);
        }
        // StokAltKodu links the tracking row to the service stock. Tests rely on the fixed limits
        // of min 3, critical 10 and max 30.
        var tracking = new StokTakip { IlacKodu = product.Id, StokKodu = 1, StokAltKodu = stock.Id, SabitKurumId = _api.InstitutionId, MinMiktar = 3, KritikMiktar = 10, MaxMiktar = 30 };
        await AddAsync(tracking);
        // With entered 0 nothing is written, even if issued is positive.
        if (entered > 0)
        {
            var entry = new ServisStokGirisCikis { DevirGirisCikis = "G", StokTakipId = tracking.Id, Miktar = entered, SonKullanmaTarihi = DateTime.Today.AddYears(1) };
            // The entry is saved first because the issue points at it through GirisDetayNo.
            await AddAsync(entry);
            if (issued > 0)
                await AddAsync(new ServisStokGirisCikis { DevirGirisCikis = "C", StokTakipId = tracking.Id, GirisDetayNo = entry.Id, Miktar = issued });
        }
        return (tracking, stock);
    }

    private async Task<T> PostAsync<T>(string path, object body)
    {
        var response = await _api.Client.PostAsJsonAsync(path, body);
        // On failure, the message shows the path, status code and body.
        Assert.True(response.IsSuccessStatusCode, $"{path}: {(int)response.StatusCode} {await response.Content.ReadAsStringAsync()}");
        return (await response.Content.ReadFromJsonAsync<T>(InpatientApiFixture.JsonOptions))!;
    }
}
