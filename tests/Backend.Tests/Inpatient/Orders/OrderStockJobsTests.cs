/*
 * Exercises the order jobs that move a drug out of a service stock, together with the order's
 * schedule views. NewStockAsync writes a visit, an antibiotic drug, its price row, its
 * stock-follow row and two entries directly. NewDrugLineAsync then creates an order line for that
 * drug through the API and reads back its first application. Tests call the endpoints, then
 * inspect the exit rows ("C") written against the same follow row, or other rows read with fresh
 * contexts. The Stock record carries the generated ids from setup to the assertions.
 */
using System.Net.Http.Json;
using Backend.Tests.Inpatient.Api;
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Api.Model.Dto.Base;
using LanroNix.Inpatient.Api.Model.Dto.Response;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Model.Dto;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace Backend.Tests.Inpatient.Orders;

/// <summary>
/// The order jobs that draw on the service stock (AdditemsFromStock, applying a drug line), the application time, the
/// cure plans and the antibiotic usage, over HTTP of the running program on rows each test inserts: a visit, a drug
/// (ECZ_URUN_KAYIT) with its price (MUADIL), its item in a service stock (STOK_TAKIP) and that stock's entries
/// (SERVIS_STOK_GIRIS_CIKIS "G"). Needs `bash db/setup.sh`.
/// </summary>
public class OrderStockJobsTests : IClassFixture<InpatientApiFixture>
{
    private readonly InpatientApiFixture _api;

    public OrderStockJobsTests(InpatientApiFixture api) => _api = api;

    private sealed record Stock(int VisitId, int ProtocolNo, int DrugId, int StockFollowId, int StockCode, int NearEntryId, int FarEntryId);

    /// <summary>A visit, an antibiotic drug priced for the institution and two entries of it (4 expiring first, 30 later).</summary>
    private async Task<Stock> NewStockAsync()
    {
        await using var context = _api.NewContext();
        await _api.GrantOrderPermissionAsync();
        // Random per call: the protocol number is what AntibioticUsageInformation is queried by.
        // The stock code ties together the follow row, its entries and the line's stock number.
        int protocolNo = Random.Shared.Next(100000, 999999), stockCode = Random.Shared.Next(100000, 999999);
        var visit = new Onkayit
        {
            Geldi = 1, KayitTarihi = DateTime.Now, KimlikId = Random.Shared.Next(100000, 999999), PolSer = 10, PolSerAlt = 11,
            YatPol = "Y", YProtokolNo = protocolNo, SabitKurumId = _api.InstitutionId
        };
        // The drug is flagged Antibiyotik "T", and the usage test expects exactly one antibiotic
        // entry for this visit's protocol.
        var drug = new EczUrunKayit { UrunAdi = InpatientApiFixture.Unique("Sefazolin"), BarkodNo = "869" + Random.Shared.Next(1000000, 9999999), Antibiyotik = "T", GelirKodu = 1 };
        context.AddRange(visit, drug);
        // Saved before the follow and price rows so that drug.Id is generated and can be used as
        // their IlacKodu and UrunId.
        await context.SaveChangesAsync();
        var follow = new StokTakip { IlacKodu = drug.Id, StokAltKodu = stockCode, SabitKurumId = _api.InstitutionId };
        context.Add(follow);
        // The price row starts in the past and covers the institution and service type Recete. The
        // apply test checks that a billed service row (YuklenenHizmet) appears for the visit.
        context.Muadil.Add(new Muadil
        {
            BaslangicTarihi = new DateTime(2020, 1, 1), SabitKurumId = _api.InstitutionId, UrunId = drug.Id, SatisFiyati = 42.5f,
            YuklenenHizmetTuru = YuklenenHizmetTuru.Recete
        });
        await context.SaveChangesAsync();
        var near = Entry(follow, stockCode, 4, new DateTime(2030, 1, 31));
        var far = Entry(follow, stockCode, 30, new DateTime(2031, 1, 31));
        // The later-expiring entry is added first, so an exit taken from the near entry shows that
        // entries are chosen by expiry rather than by the order in which they were added.
        context.AddRange(far, near);
        await context.SaveChangesAsync();
        return new Stock(visit.Id, protocolNo, drug.Id, follow.Id, stockCode, near.Id, far.Id);
    }

    /// <summary>
    /// Builds an active incoming ("G") entry of the given amount and expiry for the follow row;
    /// exits written by the server are "C" rows that point back to it through GirisDetayNo.
    /// </summary>
    private static ServisStokGirisCikis Entry(StokTakip follow, int stockCode, float amount, DateTime expiry) => new()
    {
        Aktif = 1, DevirGirisCikis = "G", Miktar = amount, StokTakipId = follow.Id, StokAltKodu = stockCode,
        SonKullanmaTarihi = expiry, IslemTarihi = DateTime.Now
    };

    /// <summary>
    /// Fails on a non-success status with the path, status code and body, then deserialises with
    /// the fixture's JSON options.
    /// </summary>
    private async Task<T> PostAsync<T>(string path, object body)
    {
        var response = await _api.Client.PostAsJsonAsync(path, body);
        Assert.True(response.IsSuccessStatusCode, $"{path}: {(int)response.StatusCode} {await response.Content.ReadAsStringAsync()}");
        return await response.Content.ReadFromJsonAsync<T>(InpatientApiFixture.JsonOptions);
    }

    private async Task<List<ServisStokGirisCikis>> ExitsAsync(Stock stock)
    {
        await using var context = _api.NewContext();
        return await context.ServisStokGirisCikis.Where(x => x.StokTakipId == stock.StockFollowId && x.DevirGirisCikis == "C")
            .OrderBy(x => x.Id).ToListAsync();
    }

    /// <summary>An order with one generic-drug line (AddDose) whose first application is returned.</summary>
    private async Task<(int OrderId, int LineId, int ApplicationId)> NewDrugLineAsync(Stock stock)
    {
        int orderId = (await PostAsync<OrderBaseResponseDto>("Order/NewRegistration", new { visitId = stock.VisitId })).Id!.Value;
        var added = await PostAsync<OrderBaseResponseDto>("Order/AddDose", new
        {
            orderId, visitId = stock.VisitId,
            orderUrunBilgi = new
            {
                urunId = stock.DrugId, orderTuru = OrderType.IlacGenerik, doz1 = 1, doz2 = 1,
                sonrakiGunIcinSaat = DateTime.Today.AddHours(Math.Max(DateTime.Now.Hour - 1, 1))
            }
        });
        Assert.True(added.Success, added.ErrorMsg);
        // Assert.Single requires the order to have exactly one line after one AddDose; the line's
        // first application is then taken from ApplyDetails.
        var line = Assert.Single(await _api.GetJsonAsync<List<OrderDetailDto>>($"Order/Details?orderId={orderId}"));
        var application = (await _api.GetJsonAsync<List<OrderApplyDetailDto>>($"Order/ApplyDetails?orderDetailId={line.Id}")).First();
        return (orderId, (int)line.Id, (int)application.Id);
    }

    [Fact]
    public async Task Items_from_stock_leave_the_entry_nearest_its_expiry_first_and_warn_when_stock_is_short()
    {
        var stock = await NewStockAsync();

        // 3 fits inside the near entry of 4, so every exit row must point at that entry.
        var taken = await PostAsync<StatusDto>("Order/AdditemsFromStock", new { visistId = stock.VisitId, stockFollowId = stock.StockFollowId, quantity = 3 });

        Assert.True(taken.IsSuccess, taken.Msg);
        var exits = await ExitsAsync(stock);
        Assert.Equal(3, exits.Sum(e => e.Miktar));
        Assert.All(exits, e => Assert.Equal(stock.NearEntryId, e.GirisDetayNo));
        Assert.All(exits, e => Assert.Equal(StokHareketTurleri.Cikis, e.HareketTuru));

        // 50 exceeds the 31 still in stock (4 + 30 - 3), so the job must answer with the
        // short-stock message.
        var shortOf = await PostAsync<StatusDto>("Order/AdditemsFromStock", new { visistId = stock.VisitId, stockFollowId = stock.StockFollowId, quantity = 50 });
        Assert.False(shortOf.IsSuccess);
        Assert.EndsWith("Yetersiz Stok.", shortOf.Msg);
    }

    [Fact]
    public async Task Applying_a_drug_line_draws_its_amount_from_the_line_service_stock_and_bills_it()
    {
        var stock = await NewStockAsync();
        var (_, lineId, applicationId) = await NewDrugLineAsync(stock);
        // Sets the line's stock number to this stock code through the query string, with no body.
        var stocked = await _api.Client.PostAsync($"Order/SetPrescriptionDetailStockNumber?stockNumber={stock.StockCode}&prescriptionDetailId={lineId}", null);
        Assert.True(stocked.IsSuccessStatusCode);
        float amount;
        // The line's amount V2 is what Apply must draw; V2!.Value throws if the line has none.
        await using (var context = _api.NewContext())
            amount = (await context.ReceteAyrinti.SingleAsync(r => r.Id == lineId)).V2!.Value;

        var applied = await PostAsync<OrderApplyResultDto>("Order/Apply", new { detailId = applicationId });

        Assert.True(applied.Success, applied.ErrorMsg);
        var exits = await ExitsAsync(stock);
        Assert.Equal(amount, exits.Sum(e => e.Miktar));
        // The near entry gives all of its 4 before the far one is used, which needs an amount of
        // at least 4. For an amount of 10, 4 come from near and 6 from far.
        Assert.Equal(4, exits.Where(e => e.GirisDetayNo == stock.NearEntryId).Sum(e => e.Miktar));
        // Exits written by applying carry the movement type Vezne, unlike the Cikis of
        // AdditemsFromStock.
        Assert.All(exits, e => Assert.Equal(StokHareketTurleri.Vezne, e.HareketTuru));
        await using var check = _api.NewContext();
        Assert.True(await check.YuklenenHizmet.AnyAsync(y => y.OnkayitId == stock.VisitId));
        Assert.Equal(0, (await check.ServisStokGirisCikis.SingleAsync(g => g.Id == stock.NearEntryId)).Aktif);
    }

    [Fact]
    public async Task The_application_time_is_moved_and_an_unknown_application_is_answered()
    {
        var stock = await NewStockAsync();
        var (_, _, applicationId) = await NewDrugLineAsync(stock);
        var when = DateTime.Today.AddDays(1).AddHours(8).AddMinutes(30);

        var moved = await PostAsync<OrderBaseResponseDto>("Order/UpdateOrderApplicationDateTime", new { orderApplyDetailId = applicationId, scheduleDateTime = when });
        // The unknown id still gets a success status; the refusal shows in Success and ErrorMsg.
        var unknown = await PostAsync<OrderBaseResponseDto>("Order/UpdateOrderApplicationDateTime", new { orderApplyDetailId = int.MaxValue, scheduleDateTime = when });

        Assert.True(moved.Success);
        Assert.Equal(when, (await _api.GetJsonAsync<OrderApplyDetailDto>($"Order/ApplyDetail?id={applicationId}")).ScheduleTime);
        Assert.False(unknown.Success);
        Assert.Equal("Order uygulaması bulunamadı.", unknown.ErrorMsg);
    }

    [Fact]
    public async Task The_day_cure_plan_and_the_antibiotic_usage_list_the_drug_line()
    {
        var stock = await NewStockAsync();
        var (orderId, lineId, applicationId) = await NewDrugLineAsync(stock);
        var plan = await _api.GetJsonAsync<List<OrderApplyDetailDto>>($"Order/ApplyDetails?orderDetailId={lineId}");
        // The day of the line's first application, passed in the cure plan route as yyyy-MM-dd.
        var day = plan.Single(p => p.Id == applicationId).ScheduleTime!.Value.Date;
        // Mended slips: a service line whose item id is the antibiotic's took the drug's barcode and counted as the antibiotic.
        await PostAsync<OrderBaseResponseDto>("Order/AddDose", new
        {
            orderId, visitId = stock.VisitId,
            orderUrunBilgi = new { urunId = stock.DrugId, orderTuru = OrderType.Hizmet, doz1 = 1, doz2 = 1, sonrakiGunIcinSaat = DateTime.Today.AddHours(Math.Max(DateTime.Now.Hour - 1, 1)) }
        });

        var cure = await _api.GetJsonAsync<List<OrderActiveCurePlanDto>>($"Order/ActiveCurePlan/{stock.VisitId}/{orderId}/{day:yyyy-MM-dd}");
        var usage = await _api.GetJsonAsync<List<AntibioticUsageInformationDto>>($"Order/AntibioticUsageInformation/{stock.ProtocolNo}");

        // Exactly one plan row is this drug line on that day; it is not yet applied and may be
        // applied.
        var row = Assert.Single(cure, c => c.ScheduleTime!.Value.Date == day && c.DetailId == lineId);
        Assert.True(row.CanApply);
        Assert.False(row.Applied);
        // The service line must still be listed, as a row with another detail id.
        Assert.Contains(cure, c => c.DetailId != lineId);
        // Barcode is set on the drug line's rows and null on every other row, including the
        // service line's.
        Assert.All(cure, c => Assert.Equal(c.DetailId == lineId, c.Barcode != null));
        // The usage list holds one entry, so the service line is not counted as a second use.
        var used = Assert.Single(usage);
        Assert.Equal(0, used.HowManyDays);
        await using var context = _api.NewContext();
        Assert.Equal((await context.ReceteAyrinti.SingleAsync(r => r.Id == lineId)).KayitTarihi, used.LastRecordDate);
    }

    [Fact]
    public async Task Duplicating_an_order_is_refused_while_the_institution_has_not_enabled_it()
    {
        var stock = await NewStockAsync();
        var (orderId, _, _) = await NewDrugLineAsync(stock);

        // The refusal is expected under the fixture institution's settings. It arrives as
        // IsSuccess false with a message containing the word below.
        var answer = await PostAsync<StatusDto>("Order/Duplicate", new { visitId = stock.VisitId, orderId });

        Assert.False(answer.IsSuccess);
        Assert.Contains("yasaklanmıştır", answer.Msg);
    }
}
