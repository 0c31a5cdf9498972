/*
 * Runs end-to-end checks on the started API: it answers its version and health without a token,
 * seeds permission types, demands a token for departments, lists only authorised intensive-care
 * units, and splits a unit's stays into waiting and accepted. Tests that need data add units,
 * patients and stays straight to the database under unique names. They then read them back through
 * the API with the demo user's token.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using Lanronix.SivitCare.Ef.Entities;
using Xunit;

namespace Backend.Tests.SivitCare;

/// <summary>The SivitCare API started as Program.Main starts it, called over HTTP; needs `bash db/setup.sh`.</summary>
[Collection("SivitCareApi")]
public class SivitCareApiTests
{
    /// <summary>
    /// Web defaults read the camelCase properties that the API answers.
    /// </summary>
    private static readonly JsonSerializerOptions Json = new(JsonSerializerDefaults.Web);
    private readonly SivitCareApiFixture _api;

    public SivitCareApiTests(SivitCareApiFixture api) => _api = api;

    private static string Unique(string prefix) => prefix + "-" + Guid.NewGuid().ToString("N")[..10];

    [Fact]
    public async Task Starts_seeds_its_permissions_and_answers_the_version_without_a_token()
    {
        using var client = _api.NewClient(withToken: false);

        var version = await client.GetFromJsonAsync<JsonElement>("api/v1/generic/version", Json);

        Assert.False(string.IsNullOrEmpty(version.GetProperty("versionStr").GetString()));
        await using var context = SivitCareApiFixture.NewContext();
        // Only two sample keys are checked; the module may hold more.
        var keys = context.PermissionType.Where(p => p.ModuleCode == 1001145).Select(p => p.PermissionKey).ToList();
        Assert.Contains("permissions.anamnesis:view", keys);
        Assert.Contains("permissions.drugdelivery:create", keys);
    }

    [Fact]
    public async Task Department_list_needs_a_token()
    {
        using var client = _api.NewClient(withToken: false);

        var response = await client.GetAsync("api/v1/department");

        Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
    }

    [Fact]
    public async Task Department_list_holds_the_intensive_care_units_the_user_is_authorised_for()
    {
        // Unique names let the test find its own units within a shared list.
        string icu = Unique("YB"), ward = Unique("Servis"), other = Unique("YB");
        await using (var context = SivitCareApiFixture.NewContext())
        {
            // The parent is saved first so that its id can become each unit's ServisSira.
            var parent = new Servis { Ad = Unique("Bölüm") };
            context.Servis.Add(parent);
            await context.SaveChangesAsync();
            // Two units have YogunBakimTipi 2 and one has 0. Of the two the user is authorised
            // for, only icu has type 2.
            var units = new[]
            {
                new ServisAlt { ServisSira = parent.Id, ServisAdi = icu, YogunBakimTipi = 2, SabitKurumId = 1, Servis = "T" },
                new ServisAlt { ServisSira = parent.Id, ServisAdi = ward, YogunBakimTipi = 0, SabitKurumId = 1, Servis = "T" },
                new ServisAlt { ServisSira = parent.Id, ServisAdi = other, YogunBakimTipi = 2, SabitKurumId = 1, Servis = "T" }
            };
            context.ServisAlt.AddRange(units);
            await context.SaveChangesAsync();
            // The user is authorised for the first two units only.
            context.ServisYetki.AddRange(units.Take(2).Select(u => new ServisYetki { Kullanici = _api.UserId, ServisAlt = u.Id, ServisSira = parent.Id, Servis = "T" }));
            await context.SaveChangesAsync();
        }

        using var client = _api.NewClient(withToken: true);
        var departments = await client.GetFromJsonAsync<List<JsonElement>>("api/v1/department", Json);

        var names = departments!.Select(d => d.GetProperty("name").GetString()).ToList();
        // ward drops out by its type, and other drops out for lack of authorisation.
        Assert.Contains(icu, names);
        Assert.DoesNotContain(ward, names);
        Assert.DoesNotContain(other, names);
    }

    [Theory]
    [InlineData("hc")]
    [InlineData("hcsystem")]
    public async Task Health_endpoints_answer_without_a_token(string path)
    {
        using var client = _api.NewClient(withToken: false);

        var response = await client.GetAsync(path);

        // The health report (200 healthy, 503 unhealthy), not a 401: the fallback policy no longer demands a user.
        Assert.Contains(response.StatusCode, new[] { HttpStatusCode.OK, HttpStatusCode.ServiceUnavailable });
        var report = await response.Content.ReadFromJsonAsync<JsonElement>(Json);
        // The body must hold at least one entry, whichever status comes back.
        Assert.True(report.GetProperty("entries").EnumerateObject().Any());
    }

    [Fact]
    public async Task Patient_lists_split_waiting_and_accepted_stays_of_the_unit()
    {
        int unitId;
        string waiting = Unique("Bekleyen"), accepted = Unique("Kabul"), discharged = Unique("Cikan");
        await using (var context = SivitCareApiFixture.NewContext())
        {
            var unit = new ServisAlt { ServisAdi = Unique("YB"), YogunBakimTipi = 2, SabitKurumId = 1 };
            context.ServisAlt.Add(unit);
            await context.SaveChangesAsync();
            unitId = unit.Id;
            // Three stays go into one new unit: one with no Yatis (waiting), one with Yatis Y
            // (accepted), and one with Yatis Y and an exit date (discharged), which must appear in
            // neither list.
            foreach (var (name, yatis, cikis) in new[] { (waiting, (string)null, (DateTime?)null), (accepted, "Y", null), (discharged, "Y", DateTime.Now) })
            {
                var patient = new KimlikBilgi { HastaAdi = name, Soyadi = "Test", Cinsiyet = "E" };
                context.KimlikBilgi.Add(patient);
                // Each patient is saved before its stay so that its id can become KimlikNo.
                await context.SaveChangesAsync();
                context.Onkayit.Add(new Onkayit
                {
                    KimlikNo = patient.Id, PolSer = 1, PolSerAlt = unitId, YatPol = "Y", Yatis = yatis, CikisTarihi = cikis,
                    KayitTarihi = DateTime.Now, Geldi = 1
                });
                await context.SaveChangesAsync();
            }
        }

        using var client = _api.NewClient(withToken: true);
        var waitingList = await client.GetFromJsonAsync<List<JsonElement>>($"api/v1/patient/all/{unitId}/false", Json);
        var acceptedList = await client.GetFromJsonAsync<List<JsonElement>>($"api/v1/patient/all/{unitId}/true", Json);

        // Exact equality holds because the unit is new, so its lists can hold only these stays.
        Assert.Equal(new[] { waiting }, waitingList!.Select(p => p.GetProperty("name").GetString()));
        Assert.Equal(new[] { accepted }, acceptedList!.Select(p => p.GetProperty("name").GetString()));
        Assert.True(acceptedList[0].GetProperty("isAccepted").GetBoolean());
    }
}
