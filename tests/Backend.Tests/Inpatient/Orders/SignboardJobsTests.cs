/*
 * Covers the whole-signboard jobs and the detail-status job through the running API.
 * NewSignboardAsync first makes the fixture's user match a doctor record and inserts a visit and
 * an Atc drug. It then creates a signboard for tomorrow and fills it with one drug and one
 * transaction through the API. Each signboard test starts from that state and checks both the
 * answers and the rows read back with a fresh context. The detail-status test instead inserts its
 * application and request line directly.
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
/// The signboard jobs that act on a whole signboard (Signboard/Cancel, Signboard/Duplicate, Signboard/TransferAsTemplate)
/// and the status of an application or a request line (Order/DetailSetStatus), over HTTP of the running program on rows
/// each test inserts. Needs `bash db/setup.sh`.
/// </summary>
public class SignboardJobsTests : IClassFixture<InpatientApiFixture>
{
    private readonly InpatientApiFixture _api;

    public SignboardJobsTests(InpatientApiFixture api) => _api = api;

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

    private sealed record Signboard(int VisitId, int SignageId, int DrugId);

    /// <summary>A visit with a signboard holding a drug and a transaction; the user is made a doctor, who alone may
    /// change signboards.</summary>
    private async Task<Signboard> NewSignboardAsync()
    {
        var visit = new Onkayit
        {
            Geldi = 1, KayitTarihi = DateTime.Now, KimlikId = Random.Shared.Next(100000, 999999), PolSer = 10, PolSerAlt = 11,
            YatPol = "Y", YProtokolNo = Random.Shared.Next(1000, 99999), SabitKurumId = _api.InstitutionId
        };
        var drug = new Atc { Adi = InpatientApiFixture.Unique("Parol"), BarkodNo = "8699" };
        await using (var context = _api.NewContext())
        {
            var user = await context.Kullanicilar.FirstAsync(k => k.Id == _api.UserId);
            // The user gets an identity number only if it has none. Because the user is tracked,
            // the change is saved by SaveChangesAsync below and stays in the database for later
            // calls.
            user.TcKimlikNo ??= "99999999990";
            // A doctor record with that number is added only once; later calls find it and skip
            // the insert.
            if (!await context.DoktorBilgileri.AnyAsync(d => d.TcKimlikNo == user.TcKimlikNo))
                context.DoktorBilgileri.Add(new DoktorBilgileri { Adsoyad = "Dr. Demo", TcKimlikNo = user.TcKimlikNo });
            context.AddRange(visit, drug);
            await context.SaveChangesAsync();
        }
        var added = await PostAsync<AddSignboardResponse>("Order/Signboard/Add", new { date = DateTime.Today.AddDays(1), visitId = visit.Id });
        Assert.True(added.Success, added.Message);
        // Adds one drug (dose1 2, dose2 1) and one transaction whose explanation "takip" the
        // duplicate and template tests look for. The answer is read as object and checked only
        // through the status code.
        await PostAsync<object>("Order/Signboard/TreatmentAdd", new
        {
            signageId = added.SignageId,
            signageDrugsRequest = new[] { new { productCode = drug.Id, dose1 = 2, dose2 = 1f } },
            signageTransactionsRequest = new[] { new { typeOfTransaction = 0, options = Array.Empty<int>(), explanation = "takip" } }
        });
        return new Signboard(visit.Id, added.SignageId, drug.Id);
    }

    [Fact]
    public async Task Signboard_is_cancelled_once_and_with_a_reason()
    {
        var board = await NewSignboardAsync();

        // A whitespace-only reason counts as none and is refused, leaving the signboard
        // uncancelled for the next call.
        var noReason = await PostAsync<SignboardCancelResponse>("Order/Signboard/Cancel", new { signageId = board.SignageId, explanation = " " });
        var cancelled = await PostAsync<SignboardCancelResponse>("Order/Signboard/Cancel", new { signageId = board.SignageId, explanation = "yanlış hasta" });
        var again = await PostAsync<SignboardCancelResponse>("Order/Signboard/Cancel", new { signageId = board.SignageId, explanation = "tekrar" });

        Assert.False(noReason.Success);
        Assert.True(cancelled.Success, cancelled.Message);
        Assert.False(again.Success);
        // The repeated cancel quotes the reason stored by the first cancel, not the new one.
        Assert.EndsWith("İptal nedeni :yanlış hasta", again.Message);
        await using var context = _api.NewContext();
        // A cancelled signboard keeps its row, with IptalTarihi set.
        Assert.NotNull((await context.Tabela.SingleAsync(t => t.Id == board.SignageId)).IptalTarihi);
    }

    [Fact]
    public async Task Signboard_is_duplicated_to_the_next_day_for_its_own_patient_only()
    {
        var board = await NewSignboardAsync();

        // The signboard does not belong to visit VisitId + 1, so this copy must be refused.
        var foreign = await PostAsync<SignboardDuplicateResponse>("Order/Signboard/Duplicate", new { signageId = board.SignageId, visitId = board.VisitId + 1 });
        var copy = await PostAsync<SignboardDuplicateResponse>("Order/Signboard/Duplicate", new { signageId = board.SignageId, visitId = board.VisitId });

        Assert.False(foreign.Success);
        Assert.Equal("Çoğaltılacak kayıt hastaya ait değildir", foreign.Message);
        Assert.True(copy.Success, copy.Message);
        // The copy holds the single drug and the single transaction of the original.
        var detail = await _api.GetJsonAsync<SignagePlanDetailResponse>($"Order/Signboard/Plans/Detail/{copy.NewSignageId}");
        Assert.Equal(board.DrugId, Assert.Single(detail.SignageDrugs).ProductCode);
        Assert.Equal("takip", Assert.Single(detail.SignageTransactions).Explanation);
        await using var context = _api.NewContext();
        // The original is dated tomorrow, so the copy one day later falls on today + 2.
        Assert.Equal(DateTime.Today.AddDays(2), (await context.Tabela.SingleAsync(t => t.Id == copy.NewSignageId)).Tarih);
    }

    [Fact]
    public async Task Signboard_becomes_a_template_holding_its_drugs_and_transactions()
    {
        // Mended slip: the template's id was read before it was saved, so its lines were written under template 0.
        var board = await NewSignboardAsync();
        string name = InpatientApiFixture.Unique("Tabela Şablon");

        var answer = await PostAsync<TransferAsTemplateToSignboardResponse>("Order/Signboard/TransferAsTemplate", new { signageId = board.SignageId, templateDefinition = name });

        Assert.True(answer.Success, answer.Message);
        await using var context = _api.NewContext();
        // The template is found by its unique name. Its order and transaction rows must be filed
        // under its id through UstId, exactly one of each.
        int templateId = (await context.TabelaSablon.SingleAsync(s => s.SablonTanimi == name)).Id;
        Assert.Equal(board.DrugId, (await context.TabelaSablonOrder.SingleAsync(o => o.UstId == templateId)).UrunKodu);
        Assert.Equal("takip", (await context.TabelaSablonIslemler.SingleAsync(i => i.UstId == templateId)).Aciklama);
    }

    [Fact]
    public async Task Detail_status_marks_an_application_not_given_and_refuses_to_confirm_it_again()
    {
        // Inserted directly as an OPEN application and an Acik request line, so each status change
        // starts from a known state.
        var application = new OrderUygulamaAyrinti { Durumu = OrderStatus.OPEN, PlanlamaSaati = DateTime.Now };
        var requestLine = new TopluIstemAyrinti { Adet = 1, Durumu = PharmacyRequestStatus.Acik };
        await using (var context = _api.NewContext())
        {
            context.AddRange(application, requestLine);
            await context.SaveChangesAsync();
        }

        // istemTuruNo 1 addresses an application and 2 a request line, with requestNo as its id.
        // The answers of this call and the third call are read as SetStatusReply and not checked.
        await PostAsync<SetStatusReply>("Order/DetailSetStatus", new { istemTuruNo = 1, requestNo = application.Id, durum = 2 });
        // After durum 2, setting durum 1 on the same application must be refused.
        var refused = await PostAsync<StatusDto>("Order/DetailSetStatus", new { istemTuruNo = 1, requestNo = application.Id, durum = 1 });
        await PostAsync<SetStatusReply>("Order/DetailSetStatus", new { istemTuruNo = 2, requestNo = requestLine.Id, durum = 1 });
        // Ids near int.MaxValue, expected to have no row, must come back as a plain refusal for
        // each kind.
        var unknownApplication = await PostAsync<StatusDto>("Order/DetailSetStatus", new { istemTuruNo = 1, requestNo = 2147483000, durum = 1 });
        var unknownRequest = await PostAsync<StatusDto>("Order/DetailSetStatus", new { istemTuruNo = 2, requestNo = 2147483000, durum = 1 });

        Assert.All(new[] { unknownApplication, unknownRequest }, u => Assert.Equal((false, "İstem bulunamadı."), (u.IsSuccess, u.Msg))); // a request that is not there was a 500
        Assert.False(refused.IsSuccess);
        Assert.Equal("Silinmis ya da uygulanmamis ilaci tekrar onaylayamazsınız.", refused.Msg);
        await using var check = _api.NewContext();
        // Durum 2 leaves DurumTakip at 4 on the application.
        Assert.Equal(4, (await check.OrderUygulamaAyrinti.SingleAsync(a => a.Id == application.Id)).DurumTakip);
        // Durum 1 turns the request line's Durumu into Request.
        Assert.Equal(PharmacyRequestStatus.Request, (await check.TopluIstemAyrinti.SingleAsync(a => a.Id == requestLine.Id)).Durumu);
    }
}
