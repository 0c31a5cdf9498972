/*
 * Checks the diagnosis and decision-support endpoints over HTTP, with ICD-10, diagnosis and
 * package rows inserted straight into the database first. The API then adds, promotes, approves,
 * removes and lists diagnoses, and records a decision-support answer that becomes visible through
 * the diagnosis. One test reads TANI_ONTANI back through its own database context to see what
 * approval stored.
 */
using System.Net;
using System.Net.Http.Json;
using Microsoft.EntityFrameworkCore;
using Xunit;
using static Backend.Tests.SivitCare.Physicians.PhysicianData;

namespace Backend.Tests.SivitCare.Physicians;

/// <summary>Patient diagnoses (through the main HBYS API stand-in) and decision-support (DSS) package answers.</summary>
[Collection("SivitCareApi")]
public class DiagnosisTests
{
    private readonly SivitCareApiFixture _api;

    public DiagnosisTests(SivitCareApiFixture api) => _api = api;

    /// <summary>
    /// The first ten characters of the name become the code, so the name must be at least ten long;
    /// Unique("Sepsis") gives "Sepsis-" plus eight hex digits, 15 characters, and the code keeps
    /// "Sepsis-" and three of the digits.
    /// </summary>
    private static Task<int> NewIcdAsync(string name) => InsertAsync($"""
        INSERT INTO "ICD_10" ("KOD", "ACIKLAMA") VALUES ({name[..10]}, {name}) RETURNING "SIRA_NO" AS "Value"
        """);

    [Fact]
    public async Task Diagnoses_are_added_made_main_approved_and_removed()
    {
        var (_, stay) = await NewStayAsync();
        string sepsis = Unique("Sepsis"), pneumonia = Unique("Pnömoni");
        int[] icd = { await NewIcdAsync(sepsis), await NewIcdAsync(pneumonia) };
        using var client = _api.NewClient(withToken: true);

        var added = await (await client.PostAsJsonAsync("api/v1/patientdiagnosis",
            new { preRegisterId = stay, diagnosis = icd.Select(i => new { icd10Id = i, diagnosisType = 0 }) })).JsonAsync();
        // The name assertion below expects the results in posted order, which makes index 0 sepsis
        // and index 1 pneumonia.
        int[] ids = added.EnumerateArray().Select(d => d.GetProperty("id").GetInt32()).ToArray();
        // Pneumonia is made main and approved, then sepsis is removed, which leaves one diagnosis
        // carrying both flags.
        await (await client.PutAsync($"api/v1/patientdiagnosis/main/{ids[1]}", null)).JsonAsync();
        await (await client.PutAsync($"api/v1/patientdiagnosis/approve/{ids[1]}/true", null)).JsonAsync();
        await (await client.DeleteAsync($"api/v1/patientdiagnosis/{ids[0]}")).JsonAsync();
        var list = await (await client.GetAsync($"api/v1/patientdiagnosis/all?preRegisterId={stay}")).JsonAsync();

        Assert.Equal(new[] { sepsis, pneumonia }, added.EnumerateArray().Select(d => d.GetProperty("name").GetString()));
        var left = Assert.Single(list.EnumerateArray());
        Assert.Equal(pneumonia, left.GetProperty("name").GetString());
        Assert.True(left.GetProperty("main").GetBoolean());
        Assert.True(left.GetProperty("approved").GetBoolean());
        // Approval makes it definitive: TANI_ONTANI.TURU 2 (kesin), as the HBYS writes it (the guessed enum value was 3).
        await using var context = SivitCareApiFixture.NewContext();
        // A separate context is used, so the query reads what the API committed, not anything
        // tracked in memory.
        Assert.Equal(2, (await context.Database.SqlQuery<int>($"""SELECT "TURU" AS "Value" FROM "TANI_ONTANI" WHERE "SIRA_NO" = {ids[1]}""").ToListAsync()).Single());
    }

    [Fact]
    public async Task An_answered_decision_support_item_is_listed_for_the_diagnoses_of_the_stay()
    {
        var (patient, stay) = await NewStayAsync();
        int icd = await NewIcdAsync(Unique("Pnömoni"));
        // A diagnosis row for the stay is inserted directly, so the package answer can be reached
        // through it.
        int diagnosis = await InsertAsync($"""
            INSERT INTO "TANI_ONTANI" ("KAYIT_SIRANO", "KIMLIK_NO", "PROTOKOL_NO", "YAT_POL", "TANI_ONTANI", "TURU", "KAYIT_TARIHI")
            VALUES ({stay}, {patient}, 0, 'Y', {icd}, 1, {DateTime.Now}) RETURNING "SIRA_NO" AS "Value"
            """);
        string package = Unique("Pnömoni paketi");
        int packageId = await InsertAsync($"""INSERT INTO "KKD_PAKET" ("ADI") VALUES ({package}) RETURNING "SIRA_NO" AS "Value" """);
        // The answer recorded for this detail row is expected to come back with isMandatory true
        // and the package name as its explanation.
        int item = await InsertAsync($"""
            INSERT INTO "KKD_PAKET_DETAY" ("PAKET_KODU", "MESAJ", "TUR") VALUES ({packageId}, 'Kan kültürü alındı mı?', 1) RETURNING "SIRA_NO" AS "Value"
            """);
        using var client = _api.NewClient(withToken: true);

        // Before any answer the list is empty, so an entry appears only once an approval is
        // posted.
        var before = await (await client.GetAsync($"api/v1/dss/diagnosis/{diagnosis}")).JsonAsync();
        Assert.Equal(HttpStatusCode.OK, (await client.PostAsJsonAsync("api/v1/dss/approval", new { preRegisterId = stay, packageDetailId = item, value = true })).StatusCode);
        var after = await (await client.GetAsync($"api/v1/dss/diagnosis/{diagnosis}")).JsonAsync();

        Assert.Empty(before.EnumerateArray());
        var answered = Assert.Single(after.EnumerateArray());
        Assert.Equal(stay, answered.GetProperty("preRegisterId").GetInt32());
        Assert.Equal(item, answered.GetProperty("packageDetailId").GetInt32());
        Assert.True(answered.GetProperty("value").GetBoolean());
        Assert.True(answered.GetProperty("isMandatory").GetBoolean());
        Assert.Equal(package, answered.GetProperty("explanation").GetString());
    }
}
