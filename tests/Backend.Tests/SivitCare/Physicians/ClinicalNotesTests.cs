/*
 * Exercises the clinical-notes endpoints over real HTTP against the running program, with every
 * test taking fresh clients from one SivitCareApiFixture shared through the xUnit collection. Each
 * test first makes its own rows with the PhysicianData helpers (stays, doctors, departments,
 * users), so tests do not see each other's data. It then drives create, edit, list and delete
 * calls and asserts on status codes, problem titles and JSON fields. Some tests write straight to
 * the database between calls to reach states the API does not set itself, such as a finished
 * examination or a discharge date.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using Xunit;
using static Backend.Tests.SivitCare.Physicians.PhysicianData;

namespace Backend.Tests.SivitCare.Physicians;

/// <summary>Doctor notes, epicrisis, progress and epicrisis templates, consultations: the running program over HTTP.</summary>
[Collection("SivitCareApi")]
public class ClinicalNotesTests
{
    /// <summary>
    /// Shared across the collection; it supplies the clients, either through NewClient with the
    /// default token or through the ClientWith extension.
    /// </summary>
    private readonly SivitCareApiFixture _api;

    public ClinicalNotesTests(SivitCareApiFixture api) => _api = api;

    [Fact]
    public async Task Doctor_notes_of_a_stay_are_written_listed_edited_and_removed()
    {
        var (_, stay) = await NewStayAsync();
        using var client = _api.NewClient(withToken: true);

        // JsonAsync asserts a success status before parsing, so a failing POST stops the test here
        // and reports the status code and body.
        var note = await (await client.PostAsJsonAsync("api/v1/doctornote", new { preRegisterId = stay, note = "Hemodinamik stabil", isSepsis = true, isArds = true })).JsonAsync();
        int id = note.GetProperty("id").GetInt32();
        // isArds is left out of the update body, and the listing below then reports it false, so
        // the edit replaces the flag instead of keeping the value from the POST.
        await (await client.PutAsJsonAsync($"api/v1/doctornote/{id}", new { preRegisterId = stay, note = "Ekstübe edildi", isSepsis = true })).JsonAsync();
        var list = await (await client.GetAsync($"api/v1/doctornote/all/{stay}")).JsonAsync();

        var saved = Assert.Single(list.EnumerateArray());
        Assert.Equal("Ekstübe edildi", saved.GetProperty("note").GetString());
        Assert.True(saved.GetProperty("isSepsis").GetBoolean());
        Assert.False(saved.GetProperty("isArds").GetBoolean());
        // The author name comes from the user behind the default token, not from anything in the
        // request body.
        Assert.Equal("Demo Kullanıcı", saved.GetProperty("user").GetString());
        Assert.Equal(HttpStatusCode.OK, (await client.DeleteAsync($"api/v1/doctornote/{id}")).StatusCode);
        // Once the only note is gone, the listing answers 204 NoContent rather than an empty
        // array.
        Assert.Equal(HttpStatusCode.NoContent, (await client.GetAsync($"api/v1/doctornote/all/{stay}")).StatusCode);

        // No KLINIK_SEYIR_NOTU for the institution: SivitCareRes's template, filled from the stay's latest vitals.
        await ExecAsync($"""INSERT INTO "IC_LATEST_VALUES" ("PREREGISTER_ID", "VALUE_DATE", "VALUE_TYPE", "VITAL_TYPE", "VALUE") VALUES ({stay}, {DateTime.Now}, 0, 0, '88')""");
        // The latest-vitals row inserted just above carries value 88, and the generated text must
        // open with that pulse, which shows the template is filled from IC_LATEST_VALUES.
        Assert.StartsWith("Nabız 88/dk", await client.GetStringAsync($"api/v1/doctornote/clinicalnote/{stay}"));
    }

    /// <summary>
    /// Both cases expect 422 UnprocessableEntity for the edit and for the delete; only the problem
    /// title tells them apart.
    /// </summary>
    [Theory]
    [InlineData("another user", "UnauthorizedTransaction")]
    [InlineData("after 48 hours", "EditingTimeHasExpired")]
    public async Task A_note_cannot_be_edited_or_removed_by_another_user_or_after_48_hours(string who, string title)
    {
        var (_, stay) = await NewStayAsync();
        using var owner = _api.NewClient(withToken: true);
        // In the expiry case the note is back-dated 49 hours, one hour past the 48-hour limit;
        // otherwise date is sent as null.
        DateTime? date = who == "after 48 hours" ? DateTime.Now.AddHours(-49) : null;
        var note = await (await owner.PostAsJsonAsync("api/v1/doctornote", new { preRegisterId = stay, note = "Vizit", date })).JsonAsync();
        int id = note.GetProperty("id").GetInt32();
        // In the other-user case the edit and delete run under a freshly signed-in user's token;
        // otherwise the owner's client is used again.
        using var client = who == "another user" ? _api.ClientWith((await NewUserAsync()).Token) : owner;

        // Both calls are made before any assertion, and the loop below then checks each response
        // against the same status and title.
        var edit = await client.PutAsJsonAsync($"api/v1/doctornote/{id}", new { preRegisterId = stay, note = "Değişti" });
        var remove = await client.DeleteAsync($"api/v1/doctornote/{id}");

        foreach (var response in new[] { edit, remove })
        {
            Assert.Equal(HttpStatusCode.UnprocessableEntity, response.StatusCode);
            Assert.Equal(title, (await response.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("title").GetString());
        }
    }

    [Fact]
    public async Task Epicrisis_is_written_for_a_stay_of_the_institution_and_listed_by_patient()
    {
        string doctorName = Unique("Dr");
        int doctor = await NewDoctorAsync(doctorName);
        var (patient, stay) = await NewStayAsync();
        // This second stay belongs to institution 2; posting an epicrisis for it is expected to
        // answer 404 NotFound.
        var (_, otherInstitutionStay) = await NewStayAsync(institution: 2);
        using var client = _api.NewClient(withToken: true);
        // A local factory, so both posts send the same body and differ only in the stay id.
        object Epicrisis(int s) => new { preRegisterId = s, history = "Düşme", complaint = "Baş ağrısı", doctorId = doctor, clinicalFindings = "GKS 15" };

        var created = await (await client.PostAsJsonAsync("api/v1/epicrisis", Epicrisis(stay))).JsonAsync();
        var refused = await client.PostAsJsonAsync("api/v1/epicrisis", Epicrisis(otherInstitutionStay));
        // The listing is filtered by both patient and stay, so only the one epicrisis created
        // above can match.
        var list = await (await client.GetAsync($"api/v1/epicrisis/all?patientId={patient}&preRegisterId={stay}")).JsonAsync();

        // The response gives the doctor's name, resolved from doctorId, which is why the doctor is
        // made with a unique name.
        Assert.Equal(doctorName, created.GetProperty("doctor").GetString());
        Assert.Equal(HttpStatusCode.NotFound, refused.StatusCode);
        var item = Assert.Single(list.EnumerateArray());
        Assert.Equal("Baş ağrısı", item.GetProperty("complaint").GetString());
        Assert.Equal("GKS 15", item.GetProperty("clinicalFindings").GetString());
    }

    [Fact]
    public async Task Progress_templates_of_a_doctor_are_filled_with_the_stays_latest_consultation()
    {
        int doctor = await NewDoctorAsync(Unique("Dr"));
        // The stay is tied to the doctor whose templates are filled below.
        var (_, stay) = await NewStayAsync(doctor);
        int department = await InsertAsync($"""INSERT INTO "SERVIS" ("BOLUMU") VALUES ({Unique("Kardiyoloji")}) RETURNING "SIRANO" AS "Value" """);
        using var client = _api.NewClient(withToken: true);
        // A consultation called one hour ago supplies the reason that replaces the template's
        // placeholder.
        await (await client.PostAsJsonAsync("api/v1/consultation", new { preRegisterId = stay, callDate = DateTime.Now.AddHours(-1), departmentId = department, doctorId = doctor, reason = "Ritim bozukluğu" })).JsonAsync();

        // The content holds the <ConsultationLastNote/> tag; the filled copy must replace it with
        // the stay's latest consultation reason.
        var template = await (await client.PostAsJsonAsync("api/v1/progresstemplate/add", new { name = "Vizit", content = "Konsültasyon: <ConsultationLastNote/>", doctorId = doctor })).JsonAsync();
        var filled = await (await client.GetAsync($"api/v1/progresstemplate/getallfilledtemplatesbydoctorid/{doctor}/{stay}/0")).JsonAsync();
        // The template is deleted before the assertions, so the 204 check at the end sees the
        // doctor without templates; the delete response itself is not checked.
        await client.DeleteAsync($"api/v1/progresstemplate/delete/{template.GetProperty("id").GetInt32()}");

        var item = Assert.Single(filled.EnumerateArray());
        // The raw content comes back unchanged beside the filled copy.
        Assert.Equal("Konsültasyon: <ConsultationLastNote/>", item.GetProperty("content").GetString());
        Assert.Equal("Konsültasyon: Ritim bozukluğu", item.GetProperty("templateFilledContent").GetString());
        // With its only template deleted, the doctor's list answers 204 NoContent.
        Assert.Equal(HttpStatusCode.NoContent, (await client.GetAsync($"api/v1/progresstemplate/getallbydoctorid/{doctor}")).StatusCode);
    }

    [Fact]
    public async Task Epicrisis_templates_of_a_doctor_are_added_updated_and_hidden()
    {
        int doctor = await NewDoctorAsync(Unique("Dr"));
        using var client = _api.NewClient(withToken: true);

        var added = await (await client.PostAsJsonAsync("api/v1/epicrisistemplate/add", new { templateName = "Taburcu", complaints = "Göğüs ağrısı", clinicalFindings = "Normal", doctorId = doctor })).JsonAsync();
        int id = added.GetProperty("id").GetInt32();
        // The update leaves out clinicalFindings; only the renamed templateName is asserted
        // afterwards.
        await (await client.PutAsJsonAsync("api/v1/epicrisistemplate/update", new { id, templateName = "Taburcu (KAH)", complaints = "Göğüs ağrısı", doctorId = doctor })).JsonAsync();
        var list = await (await client.GetAsync($"api/v1/epicrisistemplate/getallbydoctorid/{doctor}")).JsonAsync();
        // Deletion comes before the assertions; the final 204 on the list shows the deleted
        // template no longer appears for the doctor.
        await client.DeleteAsync($"api/v1/epicrisistemplate/delete/{id}");

        Assert.Equal("Taburcu (KAH)", Assert.Single(list.EnumerateArray()).GetProperty("templateName").GetString());
        Assert.Equal(HttpStatusCode.NoContent, (await client.GetAsync($"api/v1/epicrisistemplate/getallbydoctorid/{doctor}")).StatusCode);
    }

    [Fact]
    public async Task Consultations_are_requested_listed_and_frozen_once_the_consultant_has_examined()
    {
        string consultantName = Unique("Dr");
        int consultant = await NewDoctorAsync(consultantName);
        var (patient, stay) = await NewStayAsync();
        int department = await InsertAsync($"""INSERT INTO "SERVIS" ("BOLUMU") VALUES ({Unique("Nöroloji")}) RETURNING "SIRANO" AS "Value" """);
        using var client = _api.NewClient(withToken: true);
        // Every request shares the stay, department, consultant and a call time five minutes back,
        // and differs only in its reason.
        object Request(string reason) => new { preRegisterId = stay, callDate = DateTime.Now.AddMinutes(-5), departmentId = department, doctorId = consultant, reason };

        int id = (await (await client.PostAsJsonAsync("api/v1/consultation", Request("Nöbet"))).JsonAsync()).GetProperty("id").GetInt32();
        // No examination time is set yet, so this edit succeeds, and the latest lookup below must
        // return the edited reason.
        await (await client.PutAsJsonAsync($"api/v1/consultation/{id}", Request("Nöbet, EEG?"))).JsonAsync();
        // A one-day window ending now, filtered by stay, so only this consultation is expected.
        var list = await (await client.PostAsJsonAsync("api/v1/consultation/all", new { preRegisterId = stay, start = DateTime.Now.AddDays(-1), end = DateTime.Now })).JsonAsync();
        // With neither stay nor patient the dates bound the list, and more than 90 days is refused.
        var before = await client.PostAsJsonAsync("api/v1/consultation/all", new { start = new DateTime(2020, 1, 1), end = new DateTime(2020, 1, 2) });
        // A two-year range is over the 90-day limit, and no stay or patient narrows it.
        var years = await client.PostAsJsonAsync("api/v1/consultation/all", new { start = DateTime.Now.AddYears(-2), end = DateTime.Now });
        var latest = await (await client.GetAsync($"api/v1/consultation/latest/{stay}")).JsonAsync();
        // Writing MUA_TARIH_SAAT directly marks the consultant's examination as done, which the
        // next edit must refuse with 400 and ConsultationNoChange.
        await ExecAsync($"""UPDATE "KONSULTE_BILGI" SET "MUA_TARIH_SAAT" = {DateTime.Now} WHERE "SIRA_NO" = {id}""");
        var frozen = await client.PutAsJsonAsync($"api/v1/consultation/{id}", Request("Değişiklik"));

        var item = Assert.Single(list.EnumerateArray());
        // The list item reports the stay's patient, showing the listing joins the stay to its
        // patient.
        Assert.Equal(patient, item.GetProperty("patientId").GetInt32());
        Assert.Equal(consultantName, item.GetProperty("consultedDoctor").GetString());
        // A one-day window in 2020 holds nothing from these tests and answers 204 NoContent.
        Assert.Equal(HttpStatusCode.NoContent, before.StatusCode);
        Assert.Equal("BetweenTwoDatesCannotBeMoreThan90Days", (await years.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("title").GetString());
        Assert.Equal("Nöbet, EEG?", latest.GetProperty("reason").GetString());
        Assert.Equal(HttpStatusCode.BadRequest, frozen.StatusCode);
        Assert.Equal("ConsultationNoChange", (await frozen.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("title").GetString());
    }

    [Fact]
    public async Task A_consultation_of_a_discharged_stay_is_not_edited_and_the_program_keeps_answering()
    {
        var (_, stay) = await NewStayAsync();
        int department = await InsertAsync($"""INSERT INTO "SERVIS" ("BOLUMU") VALUES ({Unique("Nöroloji")}) RETURNING "SIRANO" AS "Value" """);
        using var client = _api.NewClient(withToken: true);
        // Unlike the other consultation test, these requests carry no doctorId.
        object Request(string reason) => new { preRegisterId = stay, callDate = DateTime.Now.AddMinutes(-5), departmentId = department, reason };
        int id = (await (await client.PostAsJsonAsync("api/v1/consultation", Request("Nöbet"))).JsonAsync()).GetProperty("id").GetInt32();
        // Writing CIKIS_TARIHI discharges the stay after the consultation already exists.
        await ExecAsync($"""UPDATE "ONKAYIT" SET "CIKIS_TARIHI" = {DateTime.Now} WHERE "SIRA_NO" = {stay}""");

        // The file check ran in an async void beside SaveChanges and brought the whole program down.
        var edit = await client.PutAsJsonAsync($"api/v1/consultation/{id}", Request("Taburcu sonrası"));

        // The edit is refused with 400, and the follow-up GET both answers and still returns the
        // first reason, so nothing was saved.
        Assert.Equal(HttpStatusCode.BadRequest, edit.StatusCode);
        Assert.Equal("Nöbet", (await (await client.GetAsync($"api/v1/consultation/latest/{stay}")).JsonAsync()).GetProperty("reason").GetString());
        // the EHU question on a stay that is not there dereferenced the missing patient (500)
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync("api/v1/consultation/isehuconsultable/2147483000")).StatusCode);
    }

    /// <summary>
    /// With "T" the stay's department, unit and doctor may all approve, so no EHU consultation is
    /// needed (false); with "F" one is needed (true).
    /// </summary>
    [Theory]
    [InlineData("T", false)]
    [InlineData("F", true)]
    public async Task A_stay_needs_an_EHU_consultation_unless_its_department_unit_and_doctor_may_approve(string mayApprove, bool expected)
    {
        // Inside working hours the department, unit and doctor flags decide; outside them the doctor's after-hours flag.
        int department = await InsertAsync($"""INSERT INTO "SERVIS" ("BOLUMU", "EHU_ONAYI_VEREBILIR") VALUES ({Unique("Dahiliye")}, {mayApprove}) RETURNING "SIRANO" AS "Value" """);
        // The unit sits under the new department in institution 1 and carries the same approval
        // flag.
        int unit = await InsertAsync($"""
            INSERT INTO "SERVIS_ALT" ("SERVIS_SIRA", "SERVIS", "SERVIS_ADI", "SABIT_KURUM_ID", "YOGUN_BAKIM_TIPI", "EHU_ONAYI_VEREBILIR")
            VALUES ({department}, 'T', {Unique("Servis")}, 1, 0, {mayApprove}) RETURNING "SIRA_NO" AS "Value"
            """);
        // The working-hours and after-hours doctor flags get the same value, so the outcome is the
        // same whatever time the test runs.
        int doctor = await NewDoctorAsync(Unique("Dr"), ehu: mayApprove, ehuAfterHours: mayApprove);
        // The stay is placed in the new unit with the new doctor, so all three flags apply to it.
        var (_, stay) = await NewStayAsync(doctor, unit);
        using var client = _api.NewClient(withToken: true);

        var result = await (await client.GetAsync($"api/v1/consultation/isehuconsultable/{stay}")).JsonAsync();

        Assert.Equal(expected, result.GetBoolean());
    }
}
