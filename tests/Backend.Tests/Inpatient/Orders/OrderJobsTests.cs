/*
 * Drives the Inpatient API's order endpoints over HTTP against a running program and a real
 * database. Each test first calls NewVisitAsync, which grants the user's order permission and
 * inserts a visit plus a priced service item, then opens an order with NewOrderAsync and passes
 * its id and the visit to later calls. Request bodies are anonymous objects sent as JSON;
 * PostAsync requires a success status, so refusals are checked through Success or IsSuccess and
 * the message in the body. Some outcomes are checked straight in the database through the
 * fixture's context.
 */
using System.Net.Http.Json;
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Api.Model.Dto.Base;
using LanroNix.Inpatient.Api.Model.Dto.Entry;
using LanroNix.Inpatient.Api.Model.Dto.Response;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Model.Dto;
using Backend.Tests.Inpatient.Api;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace Backend.Tests.Inpatient.Orders;

/// <summary>The order jobs of the Inpatient API (OrderController), asked over HTTP of the running program on rows each
/// test inserts: a patient's visit, the user's order permission, a service item with its price. Needs `bash db/setup.sh`.</summary>
public class OrderJobsTests : IClassFixture<InpatientApiFixture>
{
    /// <summary>
    /// The fixture supplies the HTTP client, new contexts, the institution and user ids and the
    /// JSON options all tests share.
    /// </summary>
    private readonly InpatientApiFixture _api;

    public OrderJobsTests(InpatientApiFixture api) => _api = api;

    /// <summary>
    /// Carries the two keys later calls need: the visit for order and history queries, and the
    /// service item as the product to dose.
    /// </summary>
    private sealed record Visit(int VisitId, int ServiceItemId);

    /// <summary>An inpatient visit, the user's order add/delete permission and a service item (HIZMET_KALEMI) priced
    /// in MUADIL, so that applying it bills a line.</summary>
    private async Task<Visit> NewVisitAsync()
    {
        await using var context = _api.NewContext();
        // Granted on every call, before any order endpoint is reached.
        await _api.GrantOrderPermissionAsync();
        // Identity and protocol numbers are drawn at random within fixed ranges, so repeated runs
        // insert different values.
        var visit = new Onkayit
        {
            Geldi = 1, KayitTarihi = DateTime.Now, KimlikId = Random.Shared.Next(100000, 999999), PolSer = 10, PolSerAlt = 11,
            YatPol = "Y", YProtokolNo = Random.Shared.Next(1000, 99999), SabitKurumId = _api.InstitutionId
        };
        var item = new HizmetKalemi { TetkikIsmi = InpatientApiFixture.Unique("Pansuman"), GrupKodu = "P" };
        context.AddRange(visit, item);
        await context.SaveChangesAsync();
        // The price row needs item.Id, so it is saved after the visit and item; its start date
        // lies years before today.
        context.Muadil.Add(new Muadil
        {
            BaslangicTarihi = new DateTime(2020, 1, 1), SabitKurumId = _api.InstitutionId, UrunId = item.Id, SatisFiyati = 15.5f,
            YuklenenHizmetTuru = YuklenenHizmetTuru.OrderDanGetirilenSarfMalzeme
        });
        await context.SaveChangesAsync();
        return new Visit(visit.Id, item.Id);
    }

    /// <summary>
    /// A non-success status fails the test with the path, the status code and the response body;
    /// otherwise the body is read as T with the fixture's JSON options.
    /// </summary>
    private async Task<T> PostAsync<T>(string path, object body)
    {
        var response = await _api.Client.PostAsJsonAsync(path, body);
        Assert.True(response.IsSuccessStatusCode, $"{path}: {(int)response.StatusCode} {await response.Content.ReadAsStringAsync()}");
        return await response.Content.ReadFromJsonAsync<T>(InpatientApiFixture.JsonOptions);
    }

    /// <summary>
    /// Opens an empty order on the visit and returns its id; .Value throws if the answer carries no
    /// id.
    /// </summary>
    private async Task<int> NewOrderAsync(Visit visit) =>
        (await PostAsync<OrderBaseResponseDto>("Order/NewRegistration", new { visitId = visit.VisitId })).Id!.Value;

    /// <summary>
    /// Builds an AddDose body: timesADay goes to doz1, doz2 is always 1 and depoNo stays null
    /// unless a depot is given. sonrakiGunIcinSaat is today one hour before the current hour but
    /// never before 01:00: at 14:30 it is today 13:00, and from 00:00 to 02:59 it is today 01:00.
    /// </summary>
    private static object Dose(int orderId, Visit visit, int productId, OrderType type, int timesADay, int? depot = null) => new
    {
        orderId, visitId = visit.VisitId,
        orderUrunBilgi = new
        {
            urunId = productId, orderTuru = type, doz1 = timesADay, doz2 = 1, depoNo = depot,
            sonrakiGunIcinSaat = DateTime.Today.AddHours(Math.Max(DateTime.Now.Hour - 1, 1))
        }
    };

    [Fact]
    public async Task New_order_takes_a_dose_whose_line_and_applications_are_listed()
    {
        var visit = await NewVisitAsync();
        int orderId = await NewOrderAsync(visit);

        // Two a day for the service item, so the line below must report Dose1 2 and two
        // applications.
        var added = await PostAsync<OrderBaseResponseDto>("Order/AddDose", Dose(orderId, visit, visit.ServiceItemId, OrderType.Hizmet, 2));
        Assert.True(added.Success, added.ErrorMsg);

        var orders = await _api.GetJsonAsync<List<PatientOrderListDto>>($"Order/List?visitId={visit.VisitId}");
        // The visit holds only this order, since each test inserts its own visit.
        Assert.Equal(orderId, (int)Assert.Single(orders).Id);
        var line = Assert.Single(await _api.GetJsonAsync<List<OrderDetailDto>>($"Order/Details?orderId={orderId}"));
        Assert.Equal(visit.ServiceItemId, line.DrugCode);
        Assert.Equal(2, line.Dose1);
        // The single-line endpoint must return the same line as the list.
        Assert.Equal(line.Id, (await _api.GetJsonAsync<OrderDetailDto>($"Order/Detail?id={line.Id}")).Id);
        var applications = await _api.GetJsonAsync<List<OrderApplyDetailDto>>($"Order/ApplyDetails?orderDetailId={line.Id}");
        // One application is listed per dose, both still OPEN.
        Assert.Equal(2, applications.Count);
        Assert.All(applications, a => Assert.Equal(OrderStatus.OPEN, a.Status));
    }

    [Fact]
    public async Task Applying_bills_the_application_once_and_cancelling_reopens_it()
    {
        var visit = await NewVisitAsync();
        int orderId = await NewOrderAsync(visit);
        await PostAsync<OrderBaseResponseDto>("Order/AddDose", Dose(orderId, visit, visit.ServiceItemId, OrderType.Hizmet, 1));
        var line = Assert.Single(await _api.GetJsonAsync<List<OrderDetailDto>>($"Order/Details?orderId={orderId}"));
        var application = Assert.Single(await _api.GetJsonAsync<List<OrderApplyDetailDto>>($"Order/ApplyDetails?orderDetailId={line.Id}"));

        // Applying moves the application to Yuklendi and bills a YuklenenHizmet row for the visit,
        // whose id shows as BillDetailId.
        var applied = await PostAsync<OrderApplyResultDto>("Order/Apply", new { detailId = application.Id });
        Assert.True(applied.Success, applied.ErrorMsg);
        var detail = await _api.GetJsonAsync<OrderApplyDetailDto>($"Order/ApplyDetail?id={application.Id}");
        Assert.Equal(OrderStatus.Yuklendi, detail.Status);
        Assert.True(detail.BillDetailId > 0);
        await using (var billed = _api.NewContext()) // one unit is billed as one (it was 20)
            Assert.Equal(1f, (await billed.YuklenenHizmet.SingleAsync(y => y.OnkayitId == visit.VisitId)).Adet);
        // The history for this visit and product shows the one applied entry.
        var history = await _api.GetJsonAsync<List<ApplyHistoryDto>>($"Order/ApplyHistory?visitId={visit.VisitId}&applyItemId={visit.ServiceItemId}");
        Assert.Equal(OrderStatus.Yuklendi, Assert.Single(history).Status);

        // A second apply on the same application is refused in the body while the HTTP status
        // stays successful.
        var again = await PostAsync<OrderApplyResultDto>("Order/Apply", new { detailId = application.Id });
        Assert.False(again.Success);
        Assert.Equal("Zaten Uygulanmış.", again.ErrorMsg);

        // Cancelling must reopen the application, clear its apply time, write the note and remove
        // the billed row, as the checks below require.
        var cancelled = await PostAsync<OrderBaseResponseDto>("Order/Cancel", new { detailId = application.Id });
        Assert.True(cancelled.Success, cancelled.ErrorMsg);
        detail = await _api.GetJsonAsync<OrderApplyDetailDto>($"Order/ApplyDetail?id={application.Id}");
        Assert.Equal(OrderStatus.OPEN, detail.Status);
        Assert.Null(detail.ApplyTime);
        Assert.Equal("Uygulama iptal edildi.", detail.Note);
        await using var context = _api.NewContext();
        Assert.False(await context.YuklenenHizmet.AnyAsync(y => y.OnkayitId == visit.VisitId));
    }

    [Fact]
    public async Task Finalized_order_takes_no_more_products()
    {
        var visit = await NewVisitAsync();
        int orderId = await NewOrderAsync(visit);

        // The order id travels in the query; the empty body only fills the POST.
        var finalized = await PostAsync<StatusDto>($"Order/Finalize?orderId={orderId}", new { });
        Assert.True(finalized.IsSuccess);

        // After finalizing, the pre-check answers a warning rather than success.
        var check = await _api.GetJsonAsync<OrderBaseResponseDto>($"Order/CheckBeforeAddingProduct?orderId={orderId}");
        Assert.False(check.Success);
        Assert.True(check.Warning);
        var added = await PostAsync<OrderBaseResponseDto>("Order/AddDose", Dose(orderId, visit, visit.ServiceItemId, OrderType.Hizmet, 1));
        Assert.False(added.Success);
        Assert.Equal("Kesinleştirilmiş order değiştirilemez.", added.ErrorMsg);
        // A detail id with no row must get the not-found message in a successful HTTP response,
        // since PostAsync asserts the status.
        var finished = await PostAsync<OrderBaseResponseDto>("Order/Finished", new { prescriptionDetailId = 2147483000, finished = true });
        Assert.Equal((false, "Reçete Ayrıntı Bulunamadı"), (finished.Success, finished.ErrorMsg)); // a line that is not there was a 500
    }

    [Fact]
    public async Task Drug_with_no_stock_in_the_depot_is_not_added_and_a_generic_line_is_named_from_the_drug()
    {
        // Mended slip: AddDose read the StatusDto's own IsSuccess (always true) instead of the stock answer.
        var visit = await NewVisitAsync();
        int orderId = await NewOrderAsync(visit);
        // The drug and depot are saved with no stock entry, so the depot holds none of this drug.
        var drug = new EczUrunKayit { UrunAdi = InpatientApiFixture.Unique("Parasetamol"), BarkodNo = "8690000000001" };
        var depot = new EczDepolar { DepoAdi = InpatientApiFixture.Unique("Ana Depo"), SabitKurumId = _api.InstitutionId };
        await using (var context = _api.NewContext())
        {
            context.AddRange(drug, depot);
            await context.SaveChangesAsync();
        }

        // Dosing from that depot must be refused and leave the order without lines.
        var added = await PostAsync<OrderBaseResponseDto>("Order/AddDose", Dose(orderId, visit, drug.Id, OrderType.Drug, 2, depot.Id));

        Assert.False(added.Success);
        Assert.Equal("Ürün bulunamadı.", added.ErrorMsg);
        Assert.Empty(await _api.GetJsonAsync<List<OrderDetailDto>>($"Order/Details?orderId={orderId}"));

        // Mended slip: only OrderType.Drug lines took their name and barcode from the drug table.
        await PostAsync<OrderBaseResponseDto>("Order/AddDose", Dose(orderId, visit, drug.Id, OrderType.IlacGenerik, 2));
        // The generic dose is sent without a depot; its line must take the drug's name as both
        // OrderName and DrugName, and the drug's barcode.
        var line = Assert.Single(await _api.GetJsonAsync<List<OrderDetailDto>>($"Order/Details?orderId={orderId}"));
        Assert.Equal((drug.UrunAdi, drug.UrunAdi, drug.BarkodNo), (line.OrderName, line.DrugName, line.BarcodeNo));
        // The single-line endpoint must show the same drug name.
        Assert.Equal(drug.UrunAdi, (await _api.GetJsonAsync<OrderDetailDto>($"Order/Detail?id={line.Id}")).DrugName);
    }

    [Fact]
    public async Task Repeated_product_is_warned_a_deleted_line_leaves_the_order_and_a_deleted_order_is_gone()
    {
        var visit = await NewVisitAsync();
        int orderId = await NewOrderAsync(visit);
        // Before any line IsSuccess false means no warning; once the same product is added the
        // same day, IsSuccess true carries the warning text.
        var warning = await _api.GetJsonAsync<StatusDto>($"Order/RepetitiveProductWarning?productId={visit.ServiceItemId}&orderId={orderId}");
        Assert.False(warning.IsSuccess);

        await PostAsync<OrderBaseResponseDto>("Order/AddDose", Dose(orderId, visit, visit.ServiceItemId, OrderType.Hizmet, 1));
        warning = await _api.GetJsonAsync<StatusDto>($"Order/RepetitiveProductWarning?productId={visit.ServiceItemId}&orderId={orderId}");
        Assert.True(warning.IsSuccess);
        Assert.Equal("Aynı ürün gün içerisinde eklenmiş.", warning.Msg);

        var line = Assert.Single(await _api.GetJsonAsync<List<OrderDetailDto>>($"Order/Details?orderId={orderId}"));
        // The line is removed by HTTP DELETE, and only the status is checked before the lines are
        // listed again.
        var deleted = await _api.Client.DeleteAsync($"Order/DeleteDetail?recipeDetailId={line.Id}");
        Assert.True(deleted.IsSuccessStatusCode);
        Assert.Empty(await _api.GetJsonAsync<List<OrderDetailDto>>($"Order/Details?orderId={orderId}"));

        // Mended slip: Order/Delete answered failure when it had deleted the order.
        await PostAsync<OrderBaseResponseDto>("Order/AddDose", Dose(orderId, visit, visit.ServiceItemId, OrderType.Hizmet, 1));
        // A dose is added first so the order still has a line when deleted. The answer is read
        // without PostAsync, so the HTTP status is not asserted; the database check below requires
        // the order and its lines to be gone.
        var removed = await (await _api.Client.DeleteAsync($"Order/Delete?recipeId={orderId}")).Content.ReadFromJsonAsync<StatusDto>(InpatientApiFixture.JsonOptions);
        Assert.True(removed.IsSuccess, removed.Msg);
        await using var context = _api.NewContext();
        Assert.False(await context.Recete.AnyAsync(r => r.Id == orderId) || await context.ReceteAyrinti.AnyAsync(r => r.ReceteNo == orderId));
    }

    [Fact]
    public async Task Template_is_listed_and_applied_to_an_order()
    {
        var visit = await NewVisitAsync();
        int orderId = await NewOrderAsync(visit);
        string name = InpatientApiFixture.Unique("Şablon");
        // The name from InpatientApiFixture.Unique is the one searched for in the list, and
        // doctorId 0 is used both when adding and when listing.
        var template = await PostAsync<OrderBaseResponseDto>("Order/AddTemplate",
            new { definition = name, doctorId = 0, impressionsType = GosterimSekli.Urun });
        // sablonUstId ties the detail to the template just added; doz1 and doz2 mirror the AddDose
        // fields.
        await PostAsync<OrderBaseResponseDto>("Order/AddTemplateDetail",
            new { sablonUstId = template.Id, urunId = visit.ServiceItemId, orderTuru = OrderType.Hizmet, doz1 = 2, doz2 = 1 });

        var templates = await _api.GetJsonAsync<List<OrderTemplateListDto>>("Order/TemplateList?doctorId=0");
        Assert.Contains(templates, t => t.Definition == name);
        var detail = Assert.Single(await _api.GetJsonAsync<List<OrderUrunBilgi>>($"Order/TemplateDetailList?templateId={template.Id}"));
        Assert.Equal(visit.ServiceItemId, detail.UrunId);

        // Applying the template to the open order adds its one product as the order's only line.
        var applied = await PostAsync<StatusDto>("Order/ApplyTemplate", new { templateId = template.Id, visitId = visit.VisitId, orderId });
        Assert.True(applied.IsSuccess, applied.Msg);
        var line = Assert.Single(await _api.GetJsonAsync<List<OrderDetailDto>>($"Order/Details?orderId={orderId}"));
        Assert.Equal(visit.ServiceItemId, line.DrugCode);

        // a dose that is not added fails the template (a finalized order answered success)
        await using (var context = _api.NewContext())
            await context.Recete.Where(r => r.Id == orderId).ExecuteUpdateAsync(s => s.SetProperty(r => r.KesinlestirmeTarihi, DateTime.Now));
        // KesinlestirmeTarihi was set straight in the database, which makes the order count as
        // finalized; applying the template again must then fail, and the message is matched with
        // Contains so other text around it is allowed.
        var refused = await PostAsync<StatusDto>("Order/ApplyTemplate", new { templateId = template.Id, visitId = visit.VisitId, orderId });
        Assert.False(refused.IsSuccess);
        Assert.Contains("Kesinleştirilmiş order değiştirilemez.", refused.Msg);
    }
    [Fact]
    public async Task Signboard_plan_detail_holds_its_drugs_transactions_and_services()
    {
        var visit = await NewVisitAsync();
        var drug = new Atc { Adi = InpatientApiFixture.Unique("Parol"), BarkodNo = "8699" };
        await using (var context = _api.NewContext())
        {
            // Only doctor users change a signboard: the user's identity number is a doctor's.
            var user = await context.Kullanicilar.FirstAsync(k => k.Id == _api.UserId);
            // A user with no identity number gets a fixed one, and a doctor row with that number
            // is added only when none exists, so repeated runs add no second row.
            user.TcKimlikNo ??= "99999999990";
            if (!await context.DoktorBilgileri.AnyAsync(d => d.TcKimlikNo == user.TcKimlikNo))
                context.DoktorBilgileri.Add(new DoktorBilgileri { Adsoyad = "Dr. Demo", TcKimlikNo = user.TcKimlikNo });
            context.Atc.Add(drug);
            await context.SaveChangesAsync();
        }

        // Adds a signboard dated two days ahead for the visit; its SignageId is used by the later
        // calls.
        var signboard = await PostAsync<AddSignboardResponseView>("Order/Signboard/Add", new { date = DateTime.Today.AddDays(2), visitId = visit.VisitId });
        Assert.True(signboard.Success, signboard.Message);
        // Mended slip: the transaction types' alias members listed most types twice.
        var types = (await _api.GetJsonAsync<List<TransactionsListDto>>("Order/Signboard/TransactionList")).Select(t => t.Id).ToList();
        // Distinct keeps the order of first appearance, so any repeated id makes the two sequences
        // differ.
        Assert.Equal(types.Distinct(), types);
        // The Oksijen search must give exactly one result of Type 2, whose Id is sent as the
        // transaction type.
        var oxygen = Assert.Single(await _api.GetJsonAsync<List<SignageTreatmentSearchResponse>>("Order/Signboard/TreatmentSearch?value=Oksijen"), s => s.Type == 2);
        // The answer is read as object since only the success status matters here; one drug, one
        // transaction with no options and one service are sent.
        await PostAsync<object>("Order/Signboard/TreatmentAdd", new
        {
            signageId = signboard.SignageId,
            signageDrugsRequest = new[] { new { productCode = drug.Id, dose1 = 2, dose2 = 1f } },
            signageTransactionsRequest = new[] { new { typeOfTransaction = oxygen.Id, options = Array.Empty<int>(), explanation = "takip" } },
            signageServicesRequest = new[] { new { serviceId = visit.ServiceItemId, piece = 2 } }
        });

        // The plan detail for the signboard must list each of the three entries once.
        var detail = await _api.GetJsonAsync<SignagePlanDetailResponse>($"Order/Signboard/Plans/Detail/{signboard.SignageId}");

        Assert.Equal(drug.Adi, Assert.Single(detail.SignageDrugs).Name);
        Assert.Equal("takip", Assert.Single(detail.SignageTransactions).Explanation);
        Assert.Equal(2, Assert.Single(detail.SignageServices).Piece);
    }

    /// <summary>
    /// Only the fields of the Add answer this test reads.
    /// </summary>
    private sealed record AddSignboardResponseView(int SignageId, bool Success, string Message);

    [Fact]
    public async Task Duplicate_question_answers_the_ban_when_duplicating_is_not_enabled()
    {
        var visit = await NewVisitAsync();
        int orderId = await NewOrderAsync(visit);

        var answer = await PostAsync<OrderDuplicateQuestionResponse>("Order/DuplicateQuestion", new { visitId = visit.VisitId, orderId });

        // The refusal arrives in the body with a successful HTTP status, and its message must
        // contain the ban text.
        Assert.False(answer.Success);
        Assert.Contains("yasaklanmıştır", answer.ErrorMsg);
    }
}
