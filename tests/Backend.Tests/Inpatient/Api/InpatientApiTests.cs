/*
 * Tests of the Inpatient API's patient, service, order and store endpoints. Each test inserts its
 * own rows straight into the database through the fixture's NewContext, then reads them back over
 * HTTP as the fixture's signed-in user. No test deletes what it inserts, so
 * InpatientApiFixture.Unique names keep a test's rows apart from rows left by other tests and
 * runs, and Contains and DoesNotContain are used where other rows may appear. Saves are split
 * wherever a later row needs an id an earlier row only gets on save. DepotWithProductAsync builds
 * the depot, product, entry and issue rows that the stock tests share.
 */
using System.Net;
using System.Net.Http.Json;
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Api.Model.Dto.Question;
using LanroNix.Inpatient.Api.Model.Dto.Response;
using LanroNix.Inpatient.Api.Model.Dto.Stock;
using LanroNix.Inpatient.Ef.Entities;
using Xunit;

namespace Backend.Tests.Inpatient.Api;

/// <summary>The store, patient and lookup jobs of the Inpatient API, asked over HTTP of the running program, on rows
/// each test inserts. Needs `bash db/setup.sh`.</summary>
public class InpatientApiTests : IClassFixture<InpatientApiFixture>
{
    private readonly InpatientApiFixture _api;

    public InpatientApiTests(InpatientApiFixture api) => _api = api;

    [Fact]
    public async Task Patient_card_and_photo_are_read_by_id()
    {
        // The photo endpoint must return exactly these bytes, with an image/png content type.
        var photo = new byte[] { 0x89, 0x50, 0x4E, 0x47, 1, 2, 3 };
        var patient = new KimlikBilgileri
        {
            PatientName = InpatientApiFixture.Unique("Ayşe"), Surname = "Yılmaz", Sex = "K", BirthDate = new DateTime(1980, 5, 1)
        };
        // Two saves are needed: the first gives patient.Id its generated key, which the KimlikOzel
        // row then uses as its own Id.
        await using (var context = _api.NewContext())
        {
            context.KimlikBilgileri.Add(patient);
            await context.SaveChangesAsync();
            context.KimlikOzel.Add(new KimlikOzel { Id = patient.Id, HastaFoto = photo });
            await context.SaveChangesAsync();
        }

        var card = await _api.GetJsonAsync<KimlikBilgileri>($"Patient/{patient.Id}");
        Assert.Equal(patient.PatientName, card.PatientName);
        Assert.Equal(new DateTime(1980, 5, 1), card.BirthDate);

        var response = await _api.Client.GetAsync($"Patient/Photo/{patient.Id}");
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        Assert.Equal("image/png", response.Content.Headers.ContentType!.MediaType);
        Assert.Equal(photo, await response.Content.ReadAsByteArrayAsync());
    }

    /// <summary>
    /// For an id with no patient, both the card endpoint and the photo endpoint answer 204 No
    /// Content, not 404.
    /// </summary>
    [Theory]
    [InlineData("Patient/{0}")]
    [InlineData("Patient/Photo/{0}")]
    public async Task Unknown_patient_answers_no_content(string path)
    {
        int unknownId;
        await using (var context = _api.NewContext())
            unknownId = context.KimlikBilgileri.Select(k => (int?)k.Id).Max().GetValueOrDefault() + 1000;

        var response = await _api.Client.GetAsync(string.Format(path, unknownId));

        Assert.Equal(HttpStatusCode.NoContent, response.StatusCode);
    }

    [Fact]
    public async Task Service_list_holds_the_services_the_user_is_authorized_for()
    {
        // Both sub-services belong to the user's institution, so only the ServisYetki row granted
        // to the user below tells them apart.
        var granted = new ServisAlt { ServisAdi = InpatientApiFixture.Unique("Dahiliye"), SabitKurumId = _api.InstitutionId };
        var notGranted = new ServisAlt { ServisAdi = InpatientApiFixture.Unique("Cerrahi"), SabitKurumId = _api.InstitutionId };
        await using (var context = _api.NewContext())
        {
            context.ServisAlt.AddRange(granted, notGranted);
            await context.SaveChangesAsync();
            // granted.Id is known only after the first save, so the grant is saved separately.
            context.ServisYetki.Add(new ServisYetki { Kullanici = _api.UserId, ServisAlt = granted.Id });
            await context.SaveChangesAsync();
        }

        var list = await _api.GetJsonAsync<List<ServiceListDto>>("Service/UserServiceList");

        Assert.Contains(list, s => s.Id == granted.Id && s.Name == granted.ServisAdi);
        Assert.DoesNotContain(list, s => s.Id == notGranted.Id);
    }

    [Fact]
    public async Task Treatment_list_holds_the_shown_service_items_of_the_treatment_income_groups()
    {
        // GelirKodu / 256 is the income group; the treatment groups are 5, 6, 7 and 10; package items are left out.
        var treatment = new HizmetKalemi { TetkikIsmi = InpatientApiFixture.Unique("Pansuman"), KodAra = "P1", GelirKodu = 5 * 256, GrupKodu = "TDV" };
        // 3 * 256 puts this item in income group 3, which is not a treatment group. The package
        // item below has 6 * 256, a treatment group, and has GrupKodu "PAK".
        var otherGroup = new HizmetKalemi { TetkikIsmi = InpatientApiFixture.Unique("Hemogram"), KodAra = "L1", GelirKodu = 3 * 256, GrupKodu = "LAB" };
        var package = new HizmetKalemi { TetkikIsmi = InpatientApiFixture.Unique("Paket"), KodAra = "K1", GelirKodu = 6 * 256, GrupKodu = "PAK" };
        await using (var context = _api.NewContext())
        {
            context.HizmetKalemi.AddRange(treatment, otherGroup, package);
            await context.SaveChangesAsync();
        }

        var list = await _api.GetJsonAsync<List<TreatmentListDto>>("Order/TreatmentList");

        // The item is found by its id and must show its TetkikIsmi as Name and its KodAra as Code.
        Assert.Contains(list, t => t.Id == treatment.Id && t.Name == treatment.TetkikIsmi && t.Code == "P1");
        Assert.DoesNotContain(list, t => t.Id == otherGroup.Id || t.Id == package.Id);
    }

    [Fact]
    public async Task Vital_signs_treatment_list_holds_the_institutions_group_43_definitions()
    {
        // Only the institution's group 43 definitions belong in the list; the group 42 row must
        // stay out.
        var vital = new Tanimlamalar { Aciklama = InpatientApiFixture.Unique("Nabız"), Grup = 43, SabitKurumId = _api.InstitutionId };
        var otherGroup = new Tanimlamalar { Aciklama = InpatientApiFixture.Unique("Diyet"), Grup = 42, SabitKurumId = _api.InstitutionId };
        await using (var context = _api.NewContext())
        {
            context.Tanimlamalar.AddRange(vital, otherGroup);
            await context.SaveChangesAsync();
        }

        var list = await _api.GetJsonAsync<List<VitalSignsTreatmentListDto>>("Order/VitalSignsTreatmentList");

        Assert.Contains(list, t => t.Id == vital.Id && t.Name == vital.Aciklama);
        Assert.DoesNotContain(list, t => t.Id == otherGroup.Id);
    }

    [Fact]
    public async Task Stockroom_and_warehouse_lists_hold_the_depots_of_the_users_institution()
    {
        // CalismaTipi and DepoIslemTuru are expected back as the warehouse's WarehouseTypeCode and
        // ProcessType.
        var depot = new EczDepolar
        {
            DepoAdi = InpatientApiFixture.Unique("Ana Eczane"), DepoIslemTuru = "ECZANE", SabitKurumId = _api.InstitutionId, CalismaTipi = 2
        };
        // A depot under the next institution id must appear in neither list.
        var otherInstitution = new EczDepolar { DepoAdi = InpatientApiFixture.Unique("Başka"), SabitKurumId = _api.InstitutionId + 1 };
        await using (var context = _api.NewContext())
        {
            context.EczDepolar.AddRange(depot, otherInstitution);
            await context.SaveChangesAsync();
        }

        var stockrooms = await _api.GetJsonAsync<List<StockroomDto>>("Store/StockroomList");
        // The stockroom list opens with a "TÜMÜ" row ahead of the depots.
        Assert.Equal("TÜMÜ", stockrooms[0].Name);
        Assert.Contains(stockrooms, s => s.Id == depot.Id && s.Name == depot.DepoAdi);
        Assert.DoesNotContain(stockrooms, s => s.Id == otherInstitution.Id);

        // The warehouse list is asked with serviceId=0, and the user's depot must still appear
        // exactly once.
        var warehouses = await _api.GetJsonAsync<List<WarehouseInfo>>("Store/WarehouseList?serviceId=0");
        var warehouse = Assert.Single(warehouses, w => w.Id == depot.Id);
        Assert.Equal(2, warehouse.WarehouseTypeCode);
        Assert.Equal("ECZANE", warehouse.ProcessType);
        Assert.DoesNotContain(warehouses, w => w.Id == otherInstitution.Id);
    }

    [Fact]
    public async Task Stockroom_product_list_shows_what_is_left_in_the_depot()
    {
        // 10 entered and 3 issued leave 7 in the depot.
        var (depot, product, _) = await DepotWithProductAsync(entered: 10, issued: 3);

        var list = await _api.GetJsonAsync<List<StockroomProductListDto>>($"Store/StockroomProductList?StockId={depot.Id}");

        // The new depot holds only this product, so exactly one row comes back.
        var row = Assert.Single(list);
        Assert.Equal(product.Id, row.UrunId);
        Assert.Equal(product.UrunAdi, row.UrunAd);
        Assert.Equal(depot.DepoAdi, row.DepoAd);
        Assert.Equal(7f, row.Kalan);
    }

    [Fact]
    public async Task Equivalent_list_holds_the_other_products_of_the_equivalence_group_with_stock()
    {
        // A unique equivalence group means only the two products made here share it; all three
        // products sit in the same depot with stock.
        string group = InpatientApiFixture.Unique("ESD");
        var (depot, product, _) = await DepotWithProductAsync(entered: 5, issued: 0, equivalenceGroup: group);
        var (_, equivalent, _) = await DepotWithProductAsync(entered: 4, issued: 0, equivalenceGroup: group, depot: depot);
        var (_, unrelated, _) = await DepotWithProductAsync(entered: 4, issued: 0, depot: depot);

        var list = await _api.GetJsonAsync<List<StockroomProductListDto>>($"Store/EquivalentList?productId={product.Id}&stockId={depot.Id}");

        // The list leaves out the asked product itself and the product with no group, so only its
        // equivalent remains.
        var row = Assert.Single(list);
        Assert.Equal(equivalent.Id, row.UrunId);
        Assert.NotEqual(unrelated.Id, row.UrunId);
    }

    /// <summary>
    /// With 7 left, asking for 6 succeeds, while asking for 9 fails with a message naming 7 as the
    /// most that can be given.
    /// </summary>
    [Theory]
    [InlineData(6f, true)]
    [InlineData(9f, false)]
    public async Task Is_there_stock_compares_the_quantity_with_what_is_left(float quantity, bool enough)
    {
        var (depot, product, _) = await DepotWithProductAsync(entered: 10, issued: 3);

        var answer = await _api.GetJsonAsync<IsThereStockResponse>(
            $"Store/IsThereStock?stockId={depot.Id}&drugId={product.Id}&visitId=0&quantity={quantity}");

        Assert.Equal(enough, answer.Success);
        if (!enough)
            Assert.Contains("En fazla 7 adet", answer.Message);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public async Task Stock_list_shows_the_service_stock_left_per_product_or_per_entry(bool byExpiryDate)
    {
        // StokAdi 900 matches the tracking row's StokKodu and the StockCode=900 sent in the
        // request.
        var product = new EczUrunKayit { UrunAdi = InpatientApiFixture.Unique("Parol"), UrunKodu = "PRL", Birimi = "TB" };
        var stock = new ServisStok { AltStokAdi = InpatientApiFixture.Unique("Dahiliye Stok"), StokAdi = 900 };
        var expiry1 = DateTime.Today.AddMonths(4);
        var expiry2 = DateTime.Today.AddMonths(9);
        await using (var context = _api.NewContext())
        {
            context.EczUrunKayit.Add(product);
            context.ServisStok.Add(stock);
            await context.SaveChangesAsync();
            // The tracking row ties the product to this stock and sets a minimum of 2, which is
            // expected back as MinQuantity.
            var tracking = new StokTakip { StokKodu = 900, StokAltKodu = stock.Id, IlacKodu = product.Id, MinMiktar = 2 };
            context.StokTakip.Add(tracking);
            await context.SaveChangesAsync();
            // Two "G" rows enter 10 and 5 with different expiries; the "C" row below takes 4 out
            // of the first one through GirisDetayNo.
            var entry1 = new ServisStokGirisCikis { DevirGirisCikis = "G", StokTakipId = tracking.Id, StokAltKodu = stock.Id, Miktar = 10, SonKullanmaTarihi = expiry1 };
            var entry2 = new ServisStokGirisCikis { DevirGirisCikis = "G", StokTakipId = tracking.Id, StokAltKodu = stock.Id, Miktar = 5, SonKullanmaTarihi = expiry2 };
            context.ServisStokGirisCikis.AddRange(entry1, entry2);
            await context.SaveChangesAsync();
            context.ServisStokGirisCikis.Add(new ServisStokGirisCikis { DevirGirisCikis = "C", GirisDetayNo = entry1.Id, StokTakipId = tracking.Id, StokAltKodu = stock.Id, Miktar = 4 });
            await context.SaveChangesAsync();
        }

        var list = await _api.GetJsonAsync<List<StockListDto>>(
            $"Store/StockList?StockCode=900&StockSubcCode={stock.Id}&ListByExpiryDate={byExpiryDate}");

        // By expiry, each entry is its own row: 10 - 4 = 6 for expiry1 and 5 for expiry2, sorted
        // by expiry before comparing.
        if (byExpiryDate)
        {
            Assert.Equal(new[] { (6f, expiry1), (5f, expiry2) },
                list.OrderBy(r => r.Expiry).Select(r => (r.StockQuantity.Value, r.Expiry.Value)));
        }
        else
        {
            // Per product, the rows add up to 6 + 5 = 11, and the single row shows the earlier
            // expiry, expiry1.
            var row = Assert.Single(list);
            Assert.Equal(11f, row.StockQuantity);
            Assert.Equal(expiry1, row.Expiry);
            Assert.Equal(2f, row.MinQuantity);
            Assert.Equal(stock.AltStokAdi, row.StockName);
        }
        Assert.All(list, r => Assert.Equal(product.UrunAdi, r.ProductName));
    }

    /// <summary>A product with an entry of <paramref name="entered"/> and an issue of <paramref name="issued"/> this
    /// year in a depot of the user's institution (a new depot unless one is given).</summary>
    private async Task<(EczDepolar, EczUrunKayit, int)> DepotWithProductAsync(int entered, int issued,
        string equivalenceGroup = null, EczDepolar depot = null)
    {
        // The product gets the given equivalence group, or none when it is null.
        var product = new EczUrunKayit
        {
            UrunAdi = InpatientApiFixture.Unique("Urun"), UrunKodu = "U1", EsdegerUrunGrubu = equivalenceGroup, Birimi = "AD"
        };
        await using var context = _api.NewContext();
        // A new depot is made only when none is given, and it is saved together with the product
        // in one SaveChanges.
        if (depot == null)
        {
            depot = new EczDepolar { DepoAdi = InpatientApiFixture.Unique("Depo"), DepoIslemTuru = "ECZANE", SabitKurumId = _api.InstitutionId };
            context.EczDepolar.Add(depot);
        }
        context.EczUrunKayit.Add(product);
        await context.SaveChangesAsync();
        // The entry needs the ids both rows got on save; it is booked for this year and stamped
        // with the current time.
        var entry = new EczUrunGiris { UrunKodu = product.Id, DepoNo = depot.Id, Yil = DateTime.Today.Year, GirisMiktari = entered, KayitTarihi = DateTime.Now };
        context.EczUrunGiris.Add(entry);
        await context.SaveChangesAsync();
        // An issue row is added only for a positive amount, and it points at the entry through
        // GirisDetayNo.
        if (issued > 0)
        {
            context.EczUrunCikis.Add(new EczUrunCikis { UrunKodu = product.Id, DepoNo = depot.Id, Yil = DateTime.Today.Year, Miktar = issued, GirisDetayNo = entry.Id });
            await context.SaveChangesAsync();
        }
        // The entry's id is returned as the third item, which the callers here ignore.
        return (depot, product, entry.Id);
    }
}
