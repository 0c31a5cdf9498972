/*
 * Drives an order's pharmacy-request jobs end to end on rows each test creates. Drugs, visits and
 * stocks are inserted through the fixture's database context, and orders and their lines are
 * created through the API. After each call, the rows the server wrote are read back with a fresh
 * context. NewDrugOrderAsync can find its line's id only by querying ReceteAyrinti afterwards.
 * RequestNo recovers the request number from the answer's message, and later queries and the
 * cancel route depend on that number.
 */
using System.Net.Http.Json;
using Backend.Tests.Inpatient.Api;
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Api.Model.Dto.Base;
using LanroNix.Inpatient.Api.Model.Dto.Response;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Enums;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace Backend.Tests.Inpatient.Orders;

/// <summary>
/// The pharmacy request of an order (Order/CreateStockRequest, which lists the lines to request through the database
/// function OI_DISARDAN_ILAC_LISTESI) and its cancellation (Order/OrderRequestCancel), over HTTP of the running program
/// on rows each test inserts: a visit, a drug, a service stock and an order with a generic-drug line. Needs `bash db/setup.sh`.
/// </summary>
public class OrderRequestJobsTests : IClassFixture<InpatientApiFixture>
{
    private readonly InpatientApiFixture _api;

    public OrderRequestJobsTests(InpatientApiFixture api) => _api = api;

    /// <summary>
    /// Posts the body as JSON and fails the test on any non-success status, with the path, status
    /// code and body in the failure message. Otherwise it deserialises with the fixture's JSON
    /// options. A refusal by an endpoint therefore reaches the tests as a 2xx answer whose Success
    /// flag is false.
    /// </summary>
    private async Task<T> PostAsync<T>(string path, object body)
    {
        var response = await _api.Client.PostAsJsonAsync(path, body);
        Assert.True(response.IsSuccessStatusCode, $"{path}: {(int)response.StatusCode} {await response.Content.ReadAsStringAsync()}");
        return await response.Content.ReadFromJsonAsync<T>(InpatientApiFixture.JsonOptions);
    }

    /// <summary>A service stock (SERVIS_STOK) to request into.</summary>
    private async Task<int> NewStockAsync()
    {
        await using var context = _api.NewContext();
        var stock = new ServisStok { AltStokAdi = InpatientApiFixture.Unique("Servis Stok"), StokAdi = 10, SabitKurumId = _api.InstitutionId };
        context.Add(stock);
        await context.SaveChangesAsync();
        return stock.Id;
    }

    /// <summary>A new visit's order with one generic-drug line (AddDose); returns the order and the line.</summary>
    private async Task<(int OrderId, int LineId)> NewDrugOrderAsync()
    {
        // The barcode is a fixed prefix plus a random seven-digit number, so each call writes a
        // different one.
        var drug = new EczUrunKayit { UrunAdi = InpatientApiFixture.Unique("Parol"), BarkodNo = "869" + Random.Shared.Next(1000000, 9999999) };
        var visit = new Onkayit
        {
            Geldi = 1, KayitTarihi = DateTime.Now, KimlikId = Random.Shared.Next(100000, 999999), PolSer = 10, PolSerAlt = 11,
            YatPol = "Y", YProtokolNo = Random.Shared.Next(1000, 99999), SabitKurumId = _api.InstitutionId
        };
        await using (var context = _api.NewContext())
        {
            await _api.GrantOrderPermissionAsync();
            context.AddRange(drug, visit);
            await context.SaveChangesAsync();
        }
        int orderId = (await PostAsync<OrderBaseResponseDto>("Order/NewRegistration", new { visitId = visit.Id })).Id!.Value;
        // The next-day hour is today at one hour before now, floored at 01:00: at 14:20 it is
        // 13:00, and at 00:40 or 01:40 it is 01:00.
        var added = await PostAsync<OrderBaseResponseDto>("Order/AddDose", new
        {
            orderId, visitId = visit.Id,
            orderUrunBilgi = new
            {
                urunId = drug.Id, orderTuru = OrderType.IlacGenerik, doz1 = 1, doz2 = 1,
                sonrakiGunIcinSaat = DateTime.Today.AddHours(Math.Max(DateTime.Now.Hour - 1, 1))
            }
        });
        Assert.True(added.Success, added.ErrorMsg);
        await using var check = _api.NewContext();
        // The line is found by a ReceteNo equal to the order id; SingleAsync fails unless AddDose
        // wrote exactly one line for the order.
        return (orderId, await check.ReceteAyrinti.Where(r => r.ReceteNo == orderId).Select(r => r.Id).SingleAsync());
    }

    /// <summary>
    /// Takes the text after the last colon of the message as the request number, so a message
    /// ending in ':57' gives 57; int.Parse throws if that tail is not a number.
    /// </summary>
    private static int RequestNo(CreateStockRequestDto answer) => int.Parse(answer.Message.Split(':').Last());

    [Fact]
    public async Task Stock_request_covers_the_drug_lines_of_its_order_only_and_once()
    {
        int stockId = await NewStockAsync();
        // A second order whose line must stay unrequested, showing that the request is limited to
        // the given order.
        var (_, otherLineId) = await NewDrugOrderAsync();
        var (orderId, lineId) = await NewDrugOrderAsync();
        // Mended slip: RequestAction acted only on New lines, which nothing wrote (AddDose writes OPEN, now New's number).
        var paused = await PostAsync<OrderBaseResponseDto>("Order/RequestAction", new { prescriptionDetailId = lineId, aktif = false });
        Assert.True(paused.Success, paused.ErrorMsg);
        // With its only line paused, the order has nothing to request, so CreateStockRequest must
        // refuse; the line is then reactivated for the real request.
        Assert.False((await PostAsync<CreateStockRequestDto>("Order/CreateStockRequest", new { orderId, stockId })).Success);
        Assert.True((await PostAsync<OrderBaseResponseDto>("Order/RequestAction", new { prescriptionDetailId = lineId, aktif = true })).Success);

        var answer = await PostAsync<CreateStockRequestDto>("Order/CreateStockRequest", new { orderId, stockId });

        Assert.True(answer.Success, answer.Message);
        int requestNo = RequestNo(answer);
        await using var context = _api.NewContext();
        var line = await context.ReceteAyrinti.SingleAsync(r => r.Id == lineId);
        // A successful request stamps the line with the request number, the done status and the
        // stock it was requested into.
        Assert.Equal(requestNo, line.IstemNo);
        Assert.Equal(PharmacyRequestStatus.Yapildi, line.IstemYapildi);
        Assert.Equal(stockId, line.StokKodu);
        var requested = Assert.Single(await context.TopluIstemAyrinti.Where(a => a.IstemNo == requestNo).ToListAsync());
        Assert.Equal(line.IlacKodu, requested.IlacKodu);
        Assert.Equal(stockId, requested.StokKodu);
        // The applications of the line (written OPEN) take the stock too.
        Assert.All(await context.OrderUygulamaAyrinti.Where(u => u.OrderHizmetId == lineId).ToListAsync(), u => Assert.Equal(stockId, u.StokKodu));
        var other = await context.ReceteAyrinti.SingleAsync(r => r.Id == otherLineId);
        // An unrequested line may hold null or 0 in IstemNo; both pass.
        Assert.Equal(0, other.IstemNo ?? 0);

        // A second request on the same order finds no line left, because the first request marked
        // the line done.
        var again = await PostAsync<CreateStockRequestDto>("Order/CreateStockRequest", new { orderId, stockId });
        Assert.False(again.Success);
        Assert.Equal("İstem Yapılacak Ürün Bulunamadı", again.Message);
    }

    [Fact]
    public async Task Cancelling_a_request_frees_its_lines_unless_the_pharmacy_has_processed_it()
    {
        int stockId = await NewStockAsync();
        var (orderId, lineId) = await NewDrugOrderAsync();
        int first = RequestNo(await PostAsync<CreateStockRequestDto>("Order/CreateStockRequest", new { orderId, stockId }));

        // The request number goes in the route, and the body is an empty object.
        var cancelled = await PostAsync<OrderRequestCancelResponse>($"Order/OrderRequestCancel/{first}", new { });

        Assert.True(cancelled.Success, cancelled.Message);
        await using (var context = _api.NewContext())
        {
            // Cancelling deletes the header (TopluIstem, keyed by the request number) and its
            // detail rows. It also resets the line to IstemNo 0 with status No, so the line can be
            // requested again below.
            Assert.False(await context.TopluIstem.AnyAsync(t => t.Id == first));
            Assert.False(await context.TopluIstemAyrinti.AnyAsync(a => a.IstemNo == first));
            var line = await context.ReceteAyrinti.SingleAsync(r => r.Id == lineId);
            Assert.Equal(0, line.IstemNo);
            Assert.Equal(PharmacyRequestStatus.No, line.IstemYapildi);
        }

        // The freed line is requested again; once the pharmacy has taken that request it cannot be cancelled.
        var second = await PostAsync<CreateStockRequestDto>("Order/CreateStockRequest", new { orderId, stockId });
        Assert.True(second.Success, second.Message);
        int secondNo = RequestNo(second);
        // The pharmacy taking the request is simulated by setting the header's Durum to Received
        // directly in the database.
        await using (var context = _api.NewContext())
        {
            (await context.TopluIstem.SingleAsync(t => t.Id == secondNo)).Durum = PharmacyRequestStatus.Received;
            await context.SaveChangesAsync();
        }
        var refused = await PostAsync<OrderRequestCancelResponse>($"Order/OrderRequestCancel/{secondNo}", new { });
        Assert.False(refused.Success);
        Assert.Equal("Order istemi Eczane Tarafından işlem görmüş!", refused.Message);
    }
}
