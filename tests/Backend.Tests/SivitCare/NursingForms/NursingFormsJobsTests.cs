/*
 * Exercises nursing-form jobs that go past single-table CRUD. These include child rows under a
 * parent form (sore details, notes and images, restraint details, drug hand-over details, ration
 * meals), computed fall scores and their precaution lists, 409 answers for duplicates, guarded
 * deletes, cloning, ejection and shift hand-over. Each test makes its own stay, and where a job
 * reads other tables, the test writes those rows first through a fixture context. Some tests
 * change rows directly with ExecuteUpdateAsync between calls to reach the state a guard checks.
 * Others read tables directly to see what the answer does not show.
 */
using System.Net;
using System.Net.Http.Headers;
using Lanronix.SivitCare.Ef.Entities;
using Microsoft.EntityFrameworkCore;
using Xunit;
using static Backend.Tests.SivitCare.NursingForms.NursingFormsApi;

namespace Backend.Tests.SivitCare.NursingForms;

/// <summary>The nursing-form jobs beyond plain CRUD, over HTTP on rows each test makes.</summary>
[Collection("SivitCareApi")]
public class NursingFormsJobsTests
{
    private readonly SivitCareApiFixture _api;

    /// <summary>
    /// xUnit passes in the collection's shared fixture, which supplies the clients, the database
    /// contexts and the token user's id.
    /// </summary>
    public NursingFormsJobsTests(SivitCareApiFixture api) => _api = api;

    /// <summary>
    /// The status is asserted before the id is read, so a refused call fails on its status code
    /// instead of on a missing property.
    /// </summary>
    private static int Id((HttpStatusCode Code, System.Text.Json.JsonElement Body) answer)
    {
        Assert.Equal(HttpStatusCode.OK, answer.Code);
        return (int)answer.Body.GetProperty("id").GetDecimal();
    }

    /// <summary>
    /// Makes a unit with the given ICU type. The returned Id is passed to NewStayAsync, so the stay
    /// lands in that unit.
    /// </summary>
    private static async Task<int> NewUnitAsync(int icuType)
    {
        await using var context = SivitCareApiFixture.NewContext();
        var unit = new ServisAlt { ServisAdi = "J4-" + Guid.NewGuid().ToString("N")[..8], YogunBakimTipi = icuType, SabitKurumId = 1 };
        context.ServisAlt.Add(unit);
        await context.SaveChangesAsync();
        return unit.Id;
    }

    [Fact]
    public async Task Pressure_sore_keeps_its_follow_up_details_care_notes_and_images()
    {
        var stay = await NewStayAsync();
        using var client = _api.NewClient(withToken: true);
        // The parent sore that the details, notes and images below are attached to.
        int sore = Id(await PostAsync(client, "api/v1/pressuresores", stay.Fill("""{"preRegisterId":{pre},"stage":2,"description":"sakrum"}""")));

        // The JSON is built by concatenation. Fill("{now}") supplies a timestamp one minute in the
        // past.
        var added = await PostAsync(client, "api/v1/pressuresores/detail", "{\"pressureSoreId\":" + sore +
            ",\"result\":1,\"width\":2.5,\"height\":3,\"treatmentMethods\":[1,4],\"riskFactors\":[1],\"date\":\"" + stay.Fill("{now}") + "\"}");
        Assert.Equal(HttpStatusCode.OK, added.Code);
        // The detail id comes from the list, not the POST answer. Single also asserts that the
        // sore has exactly this one detail.
        int detail = Ids(await GetAsync(client, $"api/v1/pressuresores/detail?pressureSoreId={sore}")).Single();
        // The note is attached by detailId, and the read by id below returns it as assessmentNote.
        Assert.Equal(HttpStatusCode.OK, (await PostAsync(client, "api/v1/pressuresores/assessmentnote", $"{{\"detailId\":{detail},\"note\":\"iyileşiyor\"}}")).Code);
        var read = await GetAsync(client, $"api/v1/pressuresores/detail/{detail}");
        Assert.Equal("iyileşiyor", read.Body.GetProperty("assessmentNote").GetString());
        // The raw text shows the treatment methods come back as an array in the order they were
        // sent.
        Assert.Equal("[1,4]", read.Body.GetProperty("treatmentMethods").GetRawText());

        // The upload is multipart, with the sore id and description as text fields and the file
        // under the name files.
        using var form = new MultipartFormDataContent
        {
            { new StringContent(sore.ToString()), "pressureSoreId" }, { new StringContent("ilk fotoğraf"), "description" }
        };
        // These seven bytes, labelled image/png under a .png name, are the payload compared in
        // base64 at the end.
        var png = new ByteArrayContent(new byte[] { 0x89, 0x50, 0x4E, 0x47, 1, 2, 3 });
        png.Headers.ContentType = new MediaTypeHeaderValue("image/png");
        form.Add(png, "files", "yara.png");
        Assert.Equal(HttpStatusCode.OK, (await client.PostAsync("api/v1/pressuresores/image", form)).StatusCode);
        // A one-byte part named yara.gif with no content type; the call below expects 400 for it.
        using var gif = new MultipartFormDataContent { { new StringContent(sore.ToString()), "pressureSoreId" }, { new ByteArrayContent(new byte[] { 1 }), "files", "yara.gif" } };
        var refused = await client.PostAsync("api/v1/pressuresores/image", gif);
        Assert.Equal(HttpStatusCode.BadRequest, refused.StatusCode);

        // Single shows the refused upload stored no row, so only the png image is listed.
        int image = Ids(await GetAsync(client, $"api/v1/pressuresores/image?pressureSoreId={sore}")).Single();
        var byId = await GetAsync(client, $"api/v1/pressuresores/image/{image}");
        Assert.Equal(image, byId.Body.GetProperty("id").GetInt32());
        // The image is read back as base64 of exactly the bytes that were uploaded.
        Assert.Equal(Convert.ToBase64String(new byte[] { 0x89, 0x50, 0x4E, 0x47, 1, 2, 3 }), byId.Body.GetProperty("image").GetString());
    }

    [Fact]
    public async Task Itaki_v1_score_is_the_sum_of_the_chosen_risk_factors()
    {
        var stay = await NewStayAsync();
        // The factors score 5, 1 and 1 points. The first two are chosen when the scale is created,
        // and the third is added later.
        var factors = new[] { new FallRiskFactor { Turu = 1, Tanimi = "Düşme öyküsü", Puan = 5, Aktif = 1 },
            new FallRiskFactor { Turu = 2, Tanimi = "65 yaş üstü", Puan = 1, Aktif = 1 }, new FallRiskFactor { Turu = 2, Tanimi = "Görme bozukluğu", Puan = 1, Aktif = 1 } };
        // The factors are saved first, so their generated ids exist before they are written into
        // the request body.
        await using (var context = SivitCareApiFixture.NewContext())
        {
            context.FallRiskFactor.AddRange(factors);
            await context.SaveChangesAsync();
        }
        using var client = _api.NewClient(withToken: true);
        // Fill knows nothing about factor ids, so F0 and F1 are replaced afterwards with the ids
        // of the first two factors.
        int scale = Id(await PostAsync(client, "api/v1/fallriskscale", stay.Fill(
            """{"recordDate":"{now}","preRegisterId":{pre},"protocolNo":{prot},"factorId":[F0,F1]}""").Replace("F0", factors[0].Id.ToString()).Replace("F1", factors[1].Id.ToString())));

        // The latest scale scores the two chosen factors: 5 + 1 = 6.
        Assert.Equal(6, (await GetAsync(client, $"api/v1/fallriskscale/latest/{stay.ProtocolNo}")).Body.GetProperty("score").GetInt32());
        string add = $"{{\"scaleId\":{scale},\"factorId\":{factors[2].Id}}}";
        Assert.Equal(HttpStatusCode.OK, (await PostAsync(client, "api/v1/fallriskscale/factor", add)).Code);
        // Posting the same scale and factor pair again is refused with 409.
        Assert.Equal(HttpStatusCode.Conflict, (await PostAsync(client, "api/v1/fallriskscale/factor", add)).Code);
        // Removing the 5-point factor leaves 1 + 1 = 2, which the read below checks.
        Assert.Equal(HttpStatusCode.OK, (await DeleteAsync(client, $"api/v1/fallriskscale/factor/{scale}/{factors[0].Id}")).Code);

        Assert.Equal(2, (await GetAsync(client, $"api/v1/fallriskscale/{scale}")).Body.GetProperty("score").GetInt32());
        // The list is narrowed to this test's three factors because other rows may exist in the
        // table. It is then keyed by id, with each score as text.
        var chosen = (await GetAsync(client, $"api/v1/fallriskscale/factor/{scale}")).Body.EnumerateArray()
            .Where(f => factors.Any(x => x.Id == f.GetProperty("id").GetInt32()))
            .ToDictionary(f => f.GetProperty("id").GetInt32(), f => f.GetProperty("score").ToString());
        // The removed factor is still listed, but its score is null, which ToString gives as an
        // empty string. The two chosen factors show their 1 point. A missing entry would throw on
        // the lookup.
        Assert.Equal(new[] { "", "1", "1" }, factors.Select(f => chosen[f.Id]));
    }

    /// <summary>
    /// Each case gives a unit's ICU type and the precaution type expected back. Type 2 gives 2 on
    /// both scales, and type 9 on the Harizmi scale gives 0.
    /// </summary>
    [Theory]
    [InlineData("api/v2/fallriskscale", 2, 2)]
    [InlineData("api/v2/fallriskharizmiscale", 2, 2)]
    [InlineData("api/v2/fallriskharizmiscale", 9, 0)]
    public async Task High_fall_risk_scores_name_the_precautions_of_the_unit(string path, int icuType, int precautionType)
    {
        // The stay is put in a new unit of the case's ICU type, because the precaution type
        // follows the unit.
        var stay = await NewStayAsync(await NewUnitAsync(icuType));
        using var client = _api.NewClient(withToken: true);
        // Both bodies score at least 10. The Harizmi body sums to 2+2+1+2+2+2+0+1+3+0+0 = 15, and
        // the other to 1+2+3+1+2+1+2+0+1 = 13.
        string body = path.Contains("harizmi")
            ? """{"date":"{now}","preRegisterId":{pre},"evaluationType":1,"age":2,"history":2,"disease":1,"cognition":2,"medication":2,"patientCareEquipment":2,"mobility":0,"sedation":1,"mentalStatus":3,"signOfLife":0,"other":0}"""
            : """{"date":"{now}","preRegisterId":{pre},"evaluationType":1,"age":1,"consciousnessStatus":2,"history":3,"disease":1,"mobility":2,"excretion":1,"cognition":2,"medication":0,"patientCareEquipment":1}""";
        int id = Id(await PostAsync(client, path, stay.Fill(body)));

        // The list and the latest read the rows first (their precaution type is a query of its own).
        var list = await GetAsync(client, $"{path}/all/{stay.ProtocolNo}");
        // The latest scale is fetched by protocol number, the same key as the list.
        var latest = await GetAsync(client, $"{path}/latest/{stay.ProtocolNo}");

        Assert.Equal(new[] { id }, Ids(list));
        Assert.True(list.Body[0].GetProperty("score").GetInt32() >= 10);
        // The list row and the latest answer must both carry the unit's precaution type.
        Assert.Equal(precautionType, list.Body[0].GetProperty("precautionType").GetInt32());
        Assert.Equal(precautionType, latest.Body.GetProperty("precautionType").GetInt32());
    }

    [Fact]
    public async Task Precautions_taken_are_marked_on_the_precaution_list_of_the_scale()
    {
        // Precaution 11 is one of the seeded codes, so the list below can return it.
        await EnsureFallLookupsAsync();
        var stay = await NewStayAsync();
        using var client = _api.NewClient(withToken: true);
        // This reuses the CRUD create body for the v2 scale.
        int scale = Id(await PostAsync(client, "api/v2/fallriskscale", stay.Fill(NursingFormsCrudTests.Forms["fallriskscale v2"].CreateBody)));
        string body = $"{{\"precautionId\":11,\"fallRiskId\":{scale}}}";

        // Marking precaution 11 taken for the scale returns the id of the record it creates.
        int taken = Id(await PostAsync(client, "api/v1/fallriskprecaution", body));
        // Marking the same precaution on the same scale a second time is refused with 409.
        Assert.Equal(HttpStatusCode.Conflict, (await PostAsync(client, "api/v1/fallriskprecaution", body)).Code);
        // With precautionType=0 the list returns catalogue entries by code. An entry's id is the
        // taken record's id while it is taken, and 0 after removal, as the check below shows.
        var list = await GetAsync(client, $"api/v1/fallriskprecaution/all?fallRiskId={scale}&precautionType=0");
        Assert.Equal(taken, list.Body.EnumerateArray().Single(p => p.GetProperty("code").GetString() == "11").GetProperty("id").GetInt32());

        Assert.Equal(HttpStatusCode.OK, (await DeleteAsync(client, $"api/v1/fallriskprecaution/{taken}")).Code);
        list = await GetAsync(client, $"api/v1/fallriskprecaution/all?fallRiskId={scale}&precautionType=0");
        Assert.Equal(0, list.Body.EnumerateArray().Single(p => p.GetProperty("code").GetString() == "11").GetProperty("id").GetInt32());
    }

    [Fact]
    public async Task Nips_pain_scale_keeps_its_newborn_scale_under_its_own_row()
    {
        var stay = await NewStayAsync();
        using var client = _api.NewClient(withToken: true);
        // The pain scale carries a nested NIPS newborn block with its own score of 5.
        int id = Id(await PostAsync(client, "api/v1/painscale", stay.Fill(
            """{"preRegisterId":{pre},"date":"{now}","painScale":4,"score":5,"painArea":[],"painProperties":[],"painApply":[],"nipsDto":{"yuzIfadesi":1,"bacaklar":1,"kollar":1,"solunumSekli":1,"uyaniklikHali":1,"aglama":0,"skor":5}}""")));

        await using (var context = SivitCareApiFixture.NewContext())
        {
            // The newborn row hangs off the pain row by AgriTaniLamaId, and its scale row hangs
            // off the newborn by UstSiraNo. SingleAsync requires exactly one of each.
            var newborn = await context.NipsYenidogan.SingleAsync(n => n.AgriTaniLamaId == id);
            var scale = await context.NipsYenidoganAgriSkalasi.SingleAsync(s => s.UstSiraNo == newborn.Id);
            Assert.Equal(5, scale.Skor);
        }
        // Deleting the pain scale also removes its newborn row, as the check below confirms.
        Assert.Equal(HttpStatusCode.OK, (await DeleteAsync(client, $"api/v1/painscale/{id}")).Code);
        await using (var context = SivitCareApiFixture.NewContext())
            Assert.False(await context.NipsYenidogan.AnyAsync(n => n.AgriTaniLamaId == id));
    }

    [Fact]
    public async Task Latest_nutrition_is_the_code_entered_last()
    {
        var stay = await NewStayAsync();
        using var client = _api.NewClient(withToken: true);
        await PostAsync(client, "api/v1/nutritionhistory", stay.Fill("""{"code":2,"preRegisterId":{pre}}"""));
        await PostAsync(client, "api/v1/nutritionhistory", stay.Fill("""{"code":3,"preRegisterId":{pre}}"""));

        // A raw client call is used here, because the answer is a bare number and SendAsync would
        // leave its body unparsed.
        using var latest = await client.GetAsync($"api/v1/nutritionhistory/latest/{stay.PreRegisterId}");

        // The body is the plain text 3, the code of the second entry.
        Assert.Equal("3", await latest.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task Ration_of_the_day_shows_on_the_diet_list_with_its_meals()
    {
        // The stay goes into a new unit, so the department filter below finds only this stay's
        // ration.
        int unit = await NewUnitAsync(2);
        var stay = await NewStayAsync(unit);
        var meal = new DytOgunler { OgunAdi = "Kahvaltı" };
        var package = new DytPaketTanimlari { PaketAdi = "J4 Diyabetik" };
        await using (var context = SivitCareApiFixture.NewContext())
        {
            // The meal and the package are added in one save, so both ids are known before the
            // ration body is built.
            context.AddRange(meal, package);
            await context.SaveChangesAsync();
        }
        using var client = _api.NewClient(withToken: true);
        // The same timestamp is used for the ration, the list filter and the delete query.
        string today = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
        // DAY and PKG are replaced after Fill with today's timestamp and the new package id.
        string ration = stay.Fill("""{"date":"DAY","refId":{pre},"preRegisterId":{pre},"type":1,"nutritionType":PKG,"distributionPlace":1}""")
            .Replace("DAY", today).Replace("PKG", package.Id.ToString());
        var created = await PostAsync(client, "api/v1/patientration", ration);
        Assert.Equal(HttpStatusCode.OK, created.Code);
        // A second ration with the same body is refused with 409.
        Assert.Equal(HttpStatusCode.Conflict, (await PostAsync(client, "api/v1/patientration", ration)).Code);

        // The list is a POST filtered by date and unit, and Single asserts the new unit has
        // exactly this one row.
        var row = (await PostAsync(client, "api/v1/patientration/all", $"{{\"date\":\"{today}\",\"departments\":[{unit}]}}")).Body.EnumerateArray().Single();
        Assert.Equal(stay.PreRegisterId, row.GetProperty("preRegisterId").GetInt32());
        Assert.True(row.GetProperty("status").GetBoolean());
        Assert.Equal("J4 Diyabetik", row.GetProperty("nutritionTypeName").GetString());
        int rationId = row.GetProperty("id").GetInt32();
        // The list row and the create answer name the same ration.
        Assert.Equal(rationId, created.Body.GetProperty("id").GetInt32());
        var read = (await GetAsync(client, $"api/v1/patientration/{rationId}")).Body;
        Assert.Equal(stay.PreRegisterId, read.GetProperty("preRegisterId").GetInt32());
        Assert.Equal("J4 Diyabetik", read.GetProperty("nutritionTypeName").GetString());

        // The meal and package catalogues must both contain the rows made above.
        Assert.Contains((await GetAsync(client, "api/v1/patientration/meals")).Body.EnumerateArray(), m => m.GetProperty("id").GetInt32() == meal.Id);
        Assert.Contains((await GetAsync(client, "api/v1/patientration/packages")).Body.EnumerateArray(), p => p.GetProperty("id").GetInt32() == package.Id);
        string rationMeal = $"{{\"rationId\":{rationId},\"mealId\":{meal.Id},\"packageId\":{package.Id}}}";
        Assert.Equal(HttpStatusCode.OK, (await PostAsync(client, "api/v1/patientration/rationmeal", rationMeal)).Code);
        // The same meal and package pair on the ration is refused the second time with 409.
        Assert.Equal(HttpStatusCode.Conflict, (await PostAsync(client, "api/v1/patientration/rationmeal", rationMeal)).Code);
        // The meal row's id comes from the ration's meal list, and Single asserts there is just
        // one.
        int mealRow = Ids(await GetAsync(client, $"api/v1/patientration/rationmeal/{rationId}")).Single();
        Assert.Equal(HttpStatusCode.OK, (await DeleteAsync(client, $"api/v1/patientration/rationmeal/{mealRow}")).Code);

        // A locked ration (KILIT 0) stays; an open one goes.
        await using (var context = SivitCareApiFixture.NewContext())
            await context.DytHastaRasyon.Where(r => r.Id == rationId).ExecuteUpdateAsync(s => s.SetProperty(r => r.Kilit, 0));
        // A ration is deleted by id, type and date given as query values.
        string delete = $"api/v1/patientration?id={rationId}&type=1&date={today}";
        // With Kilit set to 0 the delete is refused with 400.
        Assert.Equal(HttpStatusCode.BadRequest, (await DeleteAsync(client, delete)).Code);
        // Setting Kilit back to null opens the ration again, and the same delete then succeeds.
        await using (var context = SivitCareApiFixture.NewContext())
            await context.DytHastaRasyon.Where(r => r.Id == rationId).ExecuteUpdateAsync(s => s.SetProperty(r => r.Kilit, (int?)null));
        Assert.Equal(HttpStatusCode.OK, (await DeleteAsync(client, delete)).Code);
    }

    [Fact]
    public async Task Invasive_line_warns_before_its_change_date_and_is_ejected()
    {
        var stay = await NewStayAsync();
        using var client = _api.NewClient(withToken: true);
        // The change date is set 10 hours ahead, which should count as upcoming but not yet
        // expired.
        string change = DateTime.Now.AddHours(10).ToString("yyyy-MM-ddTHH:mm:ss");
        int id = Id(await PostAsync(client, "api/v1/invasive", stay.Fill("""{"protocolNo":{prot},"date":"{now}","group":1,"bodyArea":2,"dateToChange":"CHG"}""").Replace("CHG", change)));

        Assert.True((await GetAsync(client, $"api/v1/invasive/HasUpcomingInvasiveChange/{stay.ProtocolNo}")).Body.GetBoolean());
        Assert.False((await GetAsync(client, $"api/v1/invasive/HasExpiredInvasive/{stay.ProtocolNo}")).Body.GetBoolean());
        // The body-area list for the protocol holds the new line.
        Assert.Equal(new[] { id }, Ids(await GetAsync(client, $"api/v1/invasive/all/{stay.ProtocolNo}/bodyarea")));

        // Ejecting takes the line's id and a reason and returns the updated row.
        var ejected = await PostAsync(client, "api/v1/invasive/eject", $"{{\"id\":{id},\"reason\":\"ekstübe\"}}");

        Assert.Equal("ekstübe", ejected.Body.GetProperty("ejectedReason").GetString());
        // ejectedBy carries the display name of the user behind the test token.
        Assert.Equal("Demo Kullanıcı", ejected.Body.GetProperty("ejectedBy").GetString());
        // Once ejected, the line no longer raises the change warning and drops out of the
        // body-area list.
        Assert.False((await GetAsync(client, $"api/v1/invasive/HasUpcomingInvasiveChange/{stay.ProtocolNo}")).Body.GetBoolean());
        Assert.Empty(Ids(await GetAsync(client, $"api/v1/invasive/all/{stay.ProtocolNo}/bodyarea")));
    }

    [Fact]
    public async Task Infectious_disease_notification_is_listed_for_the_patient_and_removed_unless_another_stands()
    {
        var stay = await NewStayAsync();
        using var client = _api.NewClient(withToken: true);
        int id = Id(await PostAsync(client, "api/v1/infectiousdisease", stay.Fill(
            """{"preRegisterId":{pre},"startDate":"{now}","caseType":1,"caseStatus":0,"note":"bildirim","diagnosisCode":"A09"}""")));
        // The PUT changes the case type and status, and the answer returns the new status.
        var changed = await PutAsync(client, $"api/v1/infectiousdisease/{id}", stay.Fill(
            """{"preRegisterId":{pre},"startDate":"{now}","caseType":2,"caseStatus":1,"note":"bildirim","diagnosisCode":"A09"}"""));

        Assert.Equal(1, changed.Body.GetProperty("caseStatus").GetInt32());
        // This list is keyed by patient, not by stay.
        Assert.Equal(new[] { id }, Ids(await GetAsync(client, $"api/v1/infectiousdisease/all/{stay.PatientId}")));
        // A second notification under the same stay is what blocks the delete below.
        int other = Id(await PostAsync(client, "api/v1/infectiousdisease", stay.Fill(
            """{"preRegisterId":{pre},"startDate":"{now}","caseType":1,"caseStatus":0,"note":"ikinci","diagnosisCode":"A01"}""")));
        // The delete is refused with 400, and the problem title names the reason.
        var refused = await DeleteAsync(client, $"api/v1/infectiousdisease/{id}");
        Assert.Equal(HttpStatusCode.BadRequest, refused.Code);
        Assert.Equal("FirstClearTheDiagnosisOfInfectiousDisease", Title(refused.Body));
        // Setting Goster to -1 on the other row stops it from counting, so the delete then
        // succeeds.
        await using (var context = SivitCareApiFixture.NewContext())
            await context.BulasiciHastalik.Where(b => b.Id == other).ExecuteUpdateAsync(s => s.SetProperty(b => b.Goster, -1));
        Assert.Equal(HttpStatusCode.OK, (await DeleteAsync(client, $"api/v1/infectiousdisease/{id}")).Code);
        // The list comes back empty, so the row with Goster -1 is not listed either.
        Assert.Empty(Ids(await GetAsync(client, $"api/v1/infectiousdisease/all/{stay.PatientId}")));
    }

    [Fact]
    public async Task Restraint_keeps_its_follow_up_details()
    {
        var stay = await NewStayAsync();
        using var client = _api.NewClient(withToken: true);
        // The restraint is created with the CRUD create body and is the parent of the details
        // below.
        int restraint = Id(await PostAsync(client, "api/v1/patientrestriction", stay.Fill(NursingFormsCrudTests.Forms["patientrestriction"].CreateBody)));
        // In this $$ raw string, {{restraint}} is interpolated, while the single-brace {now} is
        // left for Fill.
        string detail = $$"""{"patientRestrictionId":{{restraint}},"date":"{now}","behaviour":1,"circulation":1,"elimination":true,"restrictedZoneTemp":36,"description":"kontrol","nurseId":1}""";

        int id = Id(await PostAsync(client, "api/v1/patientrestriction/detail", stay.Fill(detail)));
        // The update is the same detail with only the description changed.
        var changed = await PutAsync(client, $"api/v1/patientrestriction/detail/{id}", stay.Fill(detail.Replace("kontrol", "ikinci kontrol")));

        Assert.Equal("ikinci kontrol", changed.Body.GetProperty("description").GetString());
        // The latest restraint for the protocol is the one created above.
        Assert.Equal(restraint, (await GetAsync(client, $"api/v1/patientrestriction/latest/{stay.ProtocolNo}")).Body.GetProperty("id").GetInt32());
        Assert.Equal(new[] { id }, Ids(await GetAsync(client, $"api/v1/patientrestriction/detail/all/{restraint}")));
        Assert.Equal(HttpStatusCode.OK, (await DeleteAsync(client, $"api/v1/patientrestriction/detail/{id}")).Code);
        Assert.Empty(Ids(await GetAsync(client, $"api/v1/patientrestriction/detail/all/{restraint}")));
    }

    [Fact]
    public async Task Care_plan_is_cloned_to_a_new_evaluation_date()
    {
        var stay = await NewStayAsync();
        using var client = _api.NewClient(withToken: true);
        int id = Id(await PostAsync(client, "api/v1/nursingcareplan", stay.Fill(NursingFormsCrudTests.Forms["nursingcareplan"].CreateBody)));

        // The clone takes the source plan as orderId plus a new evaluation date; the path ends in
        // a slash.
        var clone = await PostAsync(client, "api/v1/nursingcareplan/clone/", $"{{\"orderId\":{id},\"date\":\"2026-01-02T08:00:00\"}}");

        // The clone gets a new id, keeps the problem text, takes the given date, and sits beside
        // the source in the stay's list.
        Assert.NotEqual(id, Id(clone));
        Assert.Equal("Düşme riski", clone.Body.GetProperty("nursingProblems").GetString());
        Assert.Equal("2026-01-02T08:00:00", clone.Body.GetProperty("evaluationDate").GetString());
        Assert.Equal(2, Ids(await GetAsync(client, $"api/v1/nursingcareplan/all/{stay.PreRegisterId}")).Count);
    }

    [Fact]
    public async Task Shift_is_handed_over_picked_up_and_then_kept()
    {
        using var client = _api.NewClient(withToken: true);
        // The unit here is only a fresh number; no unit row is written for it.
        int unit = Backend.Tests.Hbys.TestDb.NewId();
        // The fixture's user is the one handing the shift over.
        string handover = $"{{\"polserAlt\":{unit},\"teslimEden\":{_api.UserId},\"teslimEdenNot\":\"3 hasta\",\"teslimEtmeTarihi\":\"{DateTime.Now:yyyy-MM-ddTHH:mm:ss}\",\"ameliyathane\":true}}";
        int id = Id(await PostAsync(client, "api/v1/nurseshifthandover/Add", handover));

        // The delivery control answers true while a hand-over for the unit has not been picked up.
        Assert.True((await GetAsync(client, $"api/v1/nurseshifthandover/NurseShiftDeliveryControl/{unit}")).Body.GetBoolean());
        Assert.Contains(id, Ids(await GetAsync(client, "api/v1/nurseshifthandover/GetAll")));
        // Picking up takes the hand-over id and a note, and is answered with true.
        Assert.True((await PostAsync(client, "api/v1/nurseshifthandover/NurseShiftPickup", $"{{\"id\":{id},\"note\":\"aldım\"}}")).Body.GetBoolean());

        // After pickup the control for the unit answers false.
        Assert.False((await GetAsync(client, $"api/v1/nurseshifthandover/NurseShiftDeliveryControl/{unit}")).Body.GetBoolean());
        // Deleting a picked-up hand-over is answered with false in the body, not by a status code.
        // A new open hand-over is then deleted with true.
        Assert.False((await DeleteAsync(client, $"api/v1/nurseshifthandover/Delete/{id}")).Body.GetBoolean());
        int open = Id(await PostAsync(client, "api/v1/nurseshifthandover/Add", handover));
        Assert.True((await DeleteAsync(client, $"api/v1/nurseshifthandover/Delete/{open}")).Body.GetBoolean());
    }

    [Fact]
    public async Task Drug_hand_over_record_lists_its_drugs()
    {
        var stay = await NewStayAsync();
        // The drug row is written first so the detail can refer to it and the list can show its
        // name.
        var drug = new Atc { AtcAdi = "J4 Parol 500 mg", BarkodNo = "8699001" };
        await using (var context = SivitCareApiFixture.NewContext())
        {
            context.Atc.Add(drug);
            await context.SaveChangesAsync();
        }
        using var client = _api.NewClient(withToken: true);
        int record = Id(await PostAsync(client, "api/v1/drugdelivery", stay.Fill(NursingFormsCrudTests.Forms["drugdelivery"].CreateBody)));
        // The detail refers to the hand-over record as parentId and to the drug by its id.
        string detail = $"{{\"parentId\":{record},\"drugId\":{drug.Id},\"amount\":2,\"expiryDate\":\"2099-06-01T00:00:00\"}}";

        int id = Id(await PostAsync(client, "api/v1/drugdelivery/detail", detail));
        // The update resends the detail with only the amount changed from 2 to 5.
        var changed = await PutAsync(client, $"api/v1/drugdelivery/detail/{id}", detail.Replace("\"amount\":2", "\"amount\":5"));

        Assert.Equal(5, changed.Body.GetProperty("amount").GetInt32());
        var listed = (await GetAsync(client, $"api/v1/drugdelivery/detail/all/{record}")).Body.EnumerateArray().Single();
        // The detail list fills in drugName from the drug row.
        Assert.Equal("J4 Parol 500 mg", listed.GetProperty("drugName").GetString());
        Assert.Equal(HttpStatusCode.OK, (await DeleteAsync(client, $"api/v1/drugdelivery/detail/{id}")).Code);
        Assert.Empty(Ids(await GetAsync(client, $"api/v1/drugdelivery/detail/all/{record}")));
    }

    [Fact]
    public async Task Belongings_are_taken_once_per_stay_and_returned()
    {
        var stay = await NewStayAsync();
        using var client = _api.NewClient(withToken: true);
        string body = stay.Fill("""{"preRegisterId":{pre},"clothing":"pijama","clothingCount":2,"jewelry":"yüzük","recipientNurse":1,"recipientDate":"{now}","deliveryPatientRelative":"Ayşe"}""");
        int id = Id(await PostAsync(client, "api/v1/propertydelivery", body));
        // A second belongings record for the same stay is refused with 409.
        Assert.Equal(HttpStatusCode.Conflict, (await PostAsync(client, "api/v1/propertydelivery", body)).Code);

        // Returning takes the record id, the nurse, the relative and the date.
        var returned = await PostAsync(client, "api/v1/propertydelivery/return", $"{{\"id\":{id},\"deliveryNurse\":1,\"deliveryPatientRelative\":\"Mehmet\",\"deliveryDate\":\"{DateTime.Now:yyyy-MM-ddTHH:mm:ss}\"}}");

        // The relative given on return comes back as recipientPatientRelative.
        Assert.Equal("Mehmet", returned.Body.GetProperty("recipientPatientRelative").GetString());
        // Belongings are read by stay, not by record id.
        var read = await GetAsync(client, $"api/v1/propertydelivery/{stay.PreRegisterId}");
        Assert.Equal("yüzük", read.Body.GetProperty("jewelry").GetString());
        Assert.Equal(1, read.Body.GetProperty("deliveryNurse").GetInt32());
        Assert.Equal(HttpStatusCode.OK, (await PutAsync(client, $"api/v1/propertydelivery/{id}", body.Replace("pijama", "elbise"))).Code);
        Assert.Equal(HttpStatusCode.OK, (await DeleteAsync(client, $"api/v1/propertydelivery/{id}")).Code);
        // After the delete, the read by stay answers 204.
        Assert.Equal(HttpStatusCode.NoContent, (await GetAsync(client, $"api/v1/propertydelivery/{stay.PreRegisterId}")).Code);
    }
}
