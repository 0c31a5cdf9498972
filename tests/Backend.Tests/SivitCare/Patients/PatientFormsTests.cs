/*
 * Drives the patient-form endpoints end to end. Each test seeds its own patient and stay through
 * StayAsync, sends JSON through SendAsync with an authenticated client from the shared fixture,
 * and asserts on the returned status and parsed body. Some tests also read rows back through a new
 * database context. The body builders Referral, Death and Relative return a new dictionary on
 * every call, so a theory can overwrite one field and see that field refused. Lifecycle tests
 * depend on call order: create, then edit or list, then delete. A second delete or post then shows
 * the state the first call left.
 */
using System.Net;
using System.Text.Json;
using Lanronix.SivitCare.Ef.Entities;
using Microsoft.EntityFrameworkCore;
using Xunit;
using static Backend.Tests.SivitCare.Patients.PatientRows;

namespace Backend.Tests.SivitCare.Patients;

/// <summary>Referred (referral), Death, PatientRelative (informing relatives), ChronicDiseases and Anamnesis, over
/// HTTP on the running SivitCare API, with the validation rules they rest on.</summary>
[Collection("SivitCareApi")]
public class PatientFormsTests
{
    /// <summary>
    /// Collection fixture injected by xUnit. It supplies token-bearing HTTP clients and the user
    /// id, and is shared by every class in the same collection.
    /// </summary>
    private readonly SivitCareApiFixture _api;

    public PatientFormsTests(SivitCareApiFixture api) => _api = api;

    /// <summary>
    /// Builds a fresh valid referral body, keyed by the JSON property names the API reads. Callers
    /// mutate the returned dictionary, which is why a new one is made per call. sevkTarihi is an
    /// hour before now.
    /// </summary>
    private static Dictionary<string, object> Referral(int visitId) => new()
    {
        ["onkayitId"] = visitId, ["sevkTarihi"] = DateTime.Now.AddHours(-1), ["doktorlu"] = true, ["sevkYeri"] = 5,
        ["nakleden"] = 2, ["sevkTuru"] = 1, ["mSevkNedeni"] = 3, ["tkhkSevkNedeni1"] = 1, ["aciklama"] = "İleri tetkik",
        ["mTedaviTipi"] = 1, ["sevkEdilenBrans"] = 1500, ["sevkSekli"] = 2, ["mSevkAraci"] = 1
    };

    [Fact]
    public async Task Referral_is_recorded_with_the_stay_protocol_edited_listed_and_deleted()
    {
        // A fresh patient and accepted stay for this test alone, so the per-patient list below
        // holds only the referral made here. protocolNo is the stay's generated YprotokolNo.
        var (patientId, visitId, _, protocolNo) = await StayAsync();
        using var client = _api.NewClient(withToken: true);

        var created = await SendAsync(client, HttpMethod.Post, "api/v1/referred", Referral(visitId));
        // The id from the create response drives the edit, the database read and both deletes.
        int id = created.Body.GetProperty("id").GetInt32();
        // A new valid body with only aciklama changed, so the effect of the PUT shows in that one
        // field.
        var edit = Referral(visitId);
        edit["aciklama"] = "Kardiyoloji";
        var edited = await SendAsync(client, HttpMethod.Put, $"api/v1/referred/{id}", edit);
        // Listing by patient id must return exactly one row. This shows the PUT updated the
        // referral in place rather than adding a second one.
        var all = await SendAsync(client, HttpMethod.Get, $"api/v1/referred/all/{patientId}");
        int? stored;
        // The protocol number is never sent in the body. It is read from the SevkBilgileri row
        // before the delete removes it, to show the API took it from the stay.
        await using (var context = SivitCareApiFixture.NewContext())
            stored = (await context.SevkBilgileri.FirstAsync(s => s.Id == id)).ProtokolNo;
        var deleted = await SendAsync(client, HttpMethod.Delete, $"api/v1/referred/{id}");
        // Deleting the same id a second time must give 404, which proves the first delete really
        // removed the row.
        var deletedAgain = await SendAsync(client, HttpMethod.Delete, $"api/v1/referred/{id}");

        Assert.Equal(HttpStatusCode.OK, created.Status);
        Assert.Equal("Kardiyoloji", edited.Body.GetProperty("aciklama").GetString());
        Assert.Equal("Kardiyoloji", Assert.Single(all.Body.EnumerateArray()).GetProperty("aciklama").GetString());
        Assert.Equal(protocolNo, stored);
        Assert.Equal(HttpStatusCode.OK, deleted.Status);
        Assert.Equal(HttpStatusCode.NotFound, deletedAgain.Status);
    }

    /// <summary>
    /// Each case overwrites one field of a valid body and expects that message key as the title.
    /// The last case uses int.MaxValue as a visit id that no seeded stay has.
    /// </summary>
    [Theory]
    [InlineData("aciklama", null, "MustHaveAValue")]
    [InlineData("mSevkNedeni", 10, "EnterExplainingReasonForReferral")]
    [InlineData("sevkSekli", 1, "EnterAccompanimentNote")]
    [InlineData("mSevkAraci", 2, "EnterExtraordinaryVehicularReason")]
    [InlineData("onkayitId", int.MaxValue, "NotFoundDatabase")]
    public async Task Referral_without_its_required_details_is_refused(string field, object value, string message)
    {
        var (_, visitId, _, _) = await StayAsync();
        using var client = _api.NewClient(withToken: true);
        var body = Referral(visitId);
        body[field] = value;

        var response = await SendAsync(client, HttpMethod.Post, "api/v1/referred", body);

        // A missing row comes back as 404 and a broken rule as 400, so either status is accepted.
        // The title carries the message key that tells the cases apart.
        Assert.Contains(response.Status, new[] { HttpStatusCode.BadRequest, HttpStatusCode.NotFound });
        Assert.Equal(message, response.Body.GetProperty("title").GetString());
    }

    /// <summary>
    /// Inserts a TaniOnTani row for the stay with OlumTaniTuru set. Without it, the theory below
    /// expects the death post to be refused with DeathDiagnosisEnter.
    /// </summary>
    private static async Task DeathDiagnosisAsync(int patientId, int visitId)
    {
        await using var context = SivitCareApiFixture.NewContext();
        context.TaniOnTani.Add(new TaniOnTani { KayitId = visitId, KimlikNo = patientId, ProtokolNo = 1, TaniOntani = 1, YatPol = "Y", OlumTaniTuru = 1 });
        await context.SaveChangesAsync();
    }

    /// <summary>
    /// Valid death body. deathTypes and otopsiDurumlari are arrays of {id, select} objects, and the
    /// read-back checks that the selected ids 3 and 1 were stored.
    /// </summary>
    private static Dictionary<string, object> Death(int patientId, int visitId) => new()
    {
        ["patientId"] = patientId, ["preRegisterId"] = visitId, ["protocolNo"] = 1, ["doctorId"] = 1,
        ["deathDate"] = DateTime.Now.AddHours(-1), ["placeOfDeath"] = 1, ["placeOfDeathType"] = 1, ["deathCause"] = 1,
        ["duzenlemeOnaylayanTc"] = "10000000146", ["olumNdnDegerlendirme"] = "Kardiyak arrest",
        ["deathTypes"] = new[] { new { id = 3, select = true } }, ["otopsiDurumlari"] = new[] { new { id = 1, select = true } }
    };

    [Fact]
    public async Task Death_is_recorded_once_per_patient_with_its_death_types_and_autopsy_states()
    {
        // Pins a mended slip: the two kinds of transaction info were written concurrently on one DbContext (500).
        var (patientId, visitId, _, _) = await StayAsync();
        // The death diagnosis has to be in place before the post for the record to be accepted.
        await DeathDiagnosisAsync(patientId, visitId);
        using var client = _api.NewClient(withToken: true);

        var created = await SendAsync(client, HttpMethod.Post, "api/v1/death", Death(patientId, visitId));
        var read = await SendAsync(client, HttpMethod.Get, $"api/v1/death/patient/{patientId}");
        // The same patient is posted twice. The second post must get 409, which keeps the death
        // record to one per patient.
        var second = await SendAsync(client, HttpMethod.Post, "api/v1/death", Death(patientId, visitId));

        Assert.Equal(HttpStatusCode.OK, created.Status);
        Assert.Equal(3, Assert.Single(read.Body.GetProperty("deathTypes").EnumerateArray()).GetProperty("id").GetInt32());
        Assert.Equal(1, Assert.Single(read.Body.GetProperty("otopsiDurumlari").EnumerateArray()).GetProperty("id").GetInt32());
        Assert.Equal(HttpStatusCode.Conflict, second.Status);
    }

    /// <summary>
    /// diagnosis picks whether a death diagnosis is seeded first. In the false case the field is
    /// set back to its own value, so the unchanged body is refused only for the missing diagnosis.
    /// In the true cases one field is broken: a blank approver id, or a patient id no row has.
    /// </summary>
    [Theory]
    [InlineData(false, "olumNdnDegerlendirme", "Kardiyak arrest", "DeathDiagnosisEnter")]
    [InlineData(true, "duzenlemeOnaylayanTc", null, "BurialPermissionNotBlank")]
    [InlineData(true, "patientId", int.MaxValue, "NotFoundDatabase")]
    public async Task Death_without_a_death_diagnosis_or_its_required_details_is_refused(bool diagnosis, string field, object value, string message)
    {
        var (patientId, visitId, _, _) = await StayAsync();
        if (diagnosis)
            await DeathDiagnosisAsync(patientId, visitId);
        using var client = _api.NewClient(withToken: true);
        var body = Death(patientId, visitId);
        body[field] = value;

        var response = await SendAsync(client, HttpMethod.Post, "api/v1/death", body);

        // Only the title is asserted, because the cases end in different statuses.
        Assert.Equal(message, response.Body.GetProperty("title").GetString());
    }

    /// <summary>
    /// Valid relative-information body tied to the stay by preRegisterId.
    /// </summary>
    private static Dictionary<string, object> Relative(int visitId) => new()
    {
        ["preRegisterId"] = visitId, ["isConsent"] = true, ["gsm"] = "05321234567", ["citizenId"] = "10000000146",
        ["message"] = "Genel durumu stabil", ["generalStatus"] = 2, ["isDialysis"] = false
    };

    [Fact]
    public async Task Relative_information_is_recorded_listed_and_deleted()
    {
        var (_, visitId, _, _) = await StayAsync();
        using var client = _api.NewClient(withToken: true);

        var created = await SendAsync(client, HttpMethod.Post, "api/v1/patientrelative", Relative(visitId));
        // Informing-relative rows are listed by visit id, not by patient id.
        var all = await SendAsync(client, HttpMethod.Get, $"api/v1/patientrelative/all/{visitId}");
        // This delete takes the id as a query parameter, not as a path segment.
        var deleted = await SendAsync(client, HttpMethod.Delete, $"api/v1/patientrelative?id={created.Body.GetProperty("id").GetInt32()}");
        var afterDelete = await SendAsync(client, HttpMethod.Get, $"api/v1/patientrelative/all/{visitId}");

        var item = Assert.Single(all.Body.EnumerateArray());
        Assert.Equal("Genel durumu stabil", item.GetProperty("message").GetString());
        Assert.True(item.GetProperty("isConsent").GetBoolean());
        Assert.Equal(HttpStatusCode.OK, deleted.Status);
        // Once the only row is gone, the list endpoint answers 204 rather than an empty array.
        Assert.Equal(HttpStatusCode.NoContent, afterDelete.Status);
    }

    /// <summary>
    /// Each case breaks one field. The third argument is the key that must appear in the validation
    /// response's errors object; for example, generalStatus 7 must be reported under GeneralStatus.
    /// </summary>
    [Theory]
    [InlineData("citizenId", "12345678900", "CitizenId")]
    [InlineData("generalStatus", 7, "GeneralStatus")]
    [InlineData("message", "", "Message")]
    [InlineData("preRegisterId", int.MaxValue, "PreRegisterId")]
    public async Task Relative_information_validator_refuses_bad_fields(string field, object value, string error)
    {
        var (_, visitId, _, _) = await StayAsync();
        using var client = _api.NewClient(withToken: true);
        var body = Relative(visitId);
        body[field] = value;

        var response = await SendAsync(client, HttpMethod.Post, "api/v1/patientrelative", body);

        Assert.Equal(HttpStatusCode.BadRequest, response.Status);
        // TryGetProperty checks only that the key exists; the error text is not compared.
        Assert.True(response.Body.GetProperty("errors").TryGetProperty(error, out _));
    }

    [Fact]
    public async Task Chronic_diseases_list_only_the_active_diagnoses_of_the_patient()
    {
        var (patientId, _, _, _) = await StayAsync();
        await using (var context = SivitCareApiFixture.NewContext())
        {
            // Two chronic rows for the same patient that differ only in TaniKodu and Aktif (1 and
            // 0). HastaKronik.Id carries the patient id. Only I10, the row with Aktif = 1, may be
            // listed.
            context.HastaKronik.AddRange(
                new HastaKronik { Id = patientId, TaniKodu = "I10", Aktif = 1, TransactionDate = DateTime.Now, TransactionByUser = _api.UserId, RaporTarihi = DateTime.Today, RaporTesisKodu = "1", RaporNo = "R1" },
                new HastaKronik { Id = patientId, TaniKodu = "E11", Aktif = 0, TransactionDate = DateTime.Now, TransactionByUser = _api.UserId, RaporTarihi = DateTime.Today, RaporTesisKodu = "1", RaporNo = "R1" });
            await context.SaveChangesAsync();
        }
        using var client = _api.NewClient(withToken: true);

        var all = await SendAsync(client, HttpMethod.Get, $"api/v1/chronicdiseases/all/{patientId}");

        var item = Assert.Single(all.Body.EnumerateArray());
        // Code and patient id are compared as one tuple, so a single assert covers both.
        Assert.Equal(("I10", patientId), (item.GetProperty("diagnosisCode").GetString(), item.GetProperty("patientId").GetInt32()));
    }

    [Fact]
    public async Task Anamnesis_item_is_checked_by_an_update_and_unchecked_by_the_next()
    {
        // Pins a mended slip: the listed items carried only IsChecked, and GroupName threw on the missing group.
        var (patientId, _, _, _) = await StayAsync();
        using var client = _api.NewClient(withToken: true);
        // The same anonymous body is sent twice. UpdateInfo toggles the item, so the first call
        // checks it and the second unchecks it.
        var item = new { ustId = 12, groupId = 1, patientId, doctorId = 1 };

        var check = await SendAsync(client, HttpMethod.Put, "api/v1/anamnesis/UpdateInfo", item);
        var checkedItems = await SendAsync(client, HttpMethod.Get, $"api/v1/anamnesis/GetAll/{patientId}");
        // The response of the unchecking call is not kept; only the list after it is checked.
        await SendAsync(client, HttpMethod.Put, "api/v1/anamnesis/UpdateInfo", item);
        var afterUncheck = await SendAsync(client, HttpMethod.Get, $"api/v1/anamnesis/GetAll/{patientId}");

        Assert.Equal(HttpStatusCode.OK, check.Status);
        var listed = Assert.Single(checkedItems.Body.EnumerateArray());
        // isChecked comes back as the integer 1, not as a boolean.
        Assert.Equal((12, 1), (listed.GetProperty("ustId").GetInt32(), listed.GetProperty("isChecked").GetInt32()));
        Assert.Equal(patientId, listed.GetProperty("patientId").GetInt32());
        // With its only item unchecked, GetAll answers 204, so unchecked items are left out of the
        // list.
        Assert.Equal(HttpStatusCode.NoContent, afterUncheck.Status);
    }
}
