/*
 * Helpers that create, through the database, the rows and signed-in users that the score, care and
 * job tests need, plus HTTP helpers for those users. Each call makes new rows with unique names,
 * so tests that share one database do not see each other's data.
 */
using System.Net.Http.Json;
using System.Text.Json;
using Backend.Tests.Hbys;
using Lanronix.SivitCare.Ef.Entities;
using Xunit;

namespace Backend.Tests.SivitCare.Scores;

/// <summary>An intensive-care stay (unit, patient, ONKAYIT) made for one test.</summary>
public sealed record Stay(int UnitId, int PreRegisterId, int ProtocolNo, string PatientName);

/// <summary>Rows and users that the score, care and job tests make for themselves.</summary>
internal static class ScoreData
{
    /// <summary>
    /// Web defaults give camelCase names and case-insensitive reading.
    /// </summary>
    public static readonly JsonSerializerOptions Json = new(JsonSerializerDefaults.Web);

    /// <summary>
    /// Appends the first ten hex digits of a new GUID, for example YB-3f2a9c01be, so a test can
    /// match names back to the rows it made.
    /// </summary>
    public static string Unique(string prefix) => prefix + "-" + Guid.NewGuid().ToString("N")[..10];

    public static async Task<Stay> NewStayAsync()
    {
        await using var context = SivitCareApiFixture.NewContext();
        var unit = new ServisAlt { ServisAdi = Unique("YB"), YogunBakimTipi = 2, SabitKurumId = 1 };
        var patient = new KimlikBilgi { HastaAdi = Unique("Hasta"), Soyadi = "Test", Cinsiyet = "K" };
        // The unit and the patient are saved first so that their generated ids exist for the
        // stay's foreign keys.
        context.AddRange(unit, patient);
        await context.SaveChangesAsync();
        // A stay opened two days ago with Yatis set to Y and no exit date. Its protocol number
        // comes from TestDb.NewId.
        var stay = new Onkayit
        {
            KimlikNo = patient.Id, PolSer = 1, PolSerAlt = unit.Id, YatPol = "Y", Yatis = "Y", YprotokolNo = TestDb.NewId(),
            KayitTarihi = DateTime.Now, DosyaAcmaTarihi = DateTime.Now.AddDays(-2), Geldi = 1
        };
        context.Onkayit.Add(stay);
        await context.SaveChangesAsync();
        // YprotokolNo was set just above, so Value is present.
        return new Stay(unit.Id, stay.Id, stay.YprotokolNo!.Value, patient.HastaAdi);
    }

    /// <summary>A user of institution 1 (the demo user's) signed in through the auth stand-in; admin when asked.</summary>
    public static async Task<(int Id, string Token)> NewUserAsync(bool admin = false, params string[] permissionKeys)
    {
        int id = await HbysHostFixture.CreateUserAsync(1);
        if (admin)
            await TestDb.ExecAsync("UPDATE \"KULLANICILAR\" SET \"YONETIM_MODULU\" = 'T' WHERE \"SIRA_NO\" = {0}", id);
        await using (var context = SivitCareApiFixture.NewContext())
        {
            foreach (var key in permissionKeys)
                context.UserPermission.Add(new UserPermission
                {
                    UserId = id, PermissionId = context.PermissionType.Where(p => p.PermissionKey == key && p.ModuleCode == 1001145).Select(p => p.Id).First()
                });
            await context.SaveChangesAsync();
        }
        return (id, await AuthApiFixture.SignInAsync("u" + id, "pw"));
    }

    public static HttpClient WithToken(this SivitCareApiFixture api, string token)
    {
        var client = api.NewClient(withToken: false);
        client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
        return client;
    }

    public static async Task<JsonElement> ReadJsonAsync(this HttpResponseMessage response)
    {
        // A failed call stops the test with its code and body, for example 403 followed by the
        // error text.
        Assert.True(response.IsSuccessStatusCode, $"{(int)response.StatusCode}: {await response.Content.ReadAsStringAsync()}");
        return await response.Content.ReadFromJsonAsync<JsonElement>(Json);
    }
}
