// Rows the SivitCare jobs V tests make for themselves (SQL on the program's database), users signed in through the
// auth gateway stand-in.
using System.Net.Http.Json;
using System.Text.Json;
using Backend.Tests.Hbys;
using Backend.Tests.Infrastructure;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace Backend.Tests.SivitCare.Physicians;

/// <summary>
/// Helpers imported with using static. Each database helper opens its own short-lived context, so a
/// row is written as soon as the helper returns and the API can then see it.
/// </summary>
internal static class PhysicianData
{
    /// <summary>
    /// Web defaults, with camelCase names and case-insensitive matching, used to parse every
    /// response.
    /// </summary>
    public static readonly JsonSerializerOptions Json = new(JsonSerializerDefaults.Web);

    /// <summary>
    /// For example, Unique("Dr") gives "Dr-" plus eight hex digits, 11 characters in all.
    /// </summary>
    public static string Unique(string prefix) => prefix + "-" + Guid.NewGuid().ToString("N")[..8];

    /// <summary>Runs an INSERT ... RETURNING key AS "Value" and gives the new key.</summary>
    public static async Task<int> InsertAsync(FormattableString sql)
    {
        await using var context = SivitCareApiFixture.NewContext();
        // Single throws if the statement returns no row or more than one.
        return (await context.Database.SqlQuery<int>(sql).ToListAsync()).Single();
    }

    public static async Task ExecAsync(FormattableString sql)
    {
        await using var context = SivitCareApiFixture.NewContext();
        // Being a FormattableString, each interpolated value is sent as a parameter instead of
        // being written into the SQL text.
        await context.Database.ExecuteSqlAsync(sql);
    }

    /// <summary>A patient and an inpatient stay (institution 1 unless told otherwise).</summary>
    public static async Task<(int PatientId, int StayId)> NewStayAsync(int? doctorId = null, int? unitId = null, int institution = 1)
    {
        int patient = await InsertAsync($"""
            INSERT INTO "KIMLIK_BILGILERI" ("HASTA_ADI", "SOYADI", "CINSIYET") VALUES ({Unique("Hasta")}, 'Test', 'E')
            RETURNING "KIMLIK_NO" AS "Value"
            """);
        // The unit defaults to 1, the doctor may be null, and YPROTOKOL_NO is a random number from
        // 1,000,000 to 8,999,999.
        int stay = await InsertAsync($"""
            INSERT INTO "ONKAYIT" ("KIMLIK_NO", "POL_SER", "POL_SER_ALT", "YAT_POL", "YATIS", "KAYIT_TARIHI", "GELDI", "SABIT_KURUM_ID", "DOKTOR", "YPROTOKOL_NO")
            VALUES ({patient}, 1, {unitId ?? 1}, 'Y', 'Y', {DateTime.Now}, 1, {institution}, {doctorId}, {Random.Shared.Next(1_000_000, 9_000_000)})
            RETURNING "SIRA_NO" AS "Value"
            """);
        return (patient, stay);
    }

    /// <summary>A physician of institution 1, shown (GOSTER null), with the flags the searches read.</summary>
    public static Task<int> NewDoctorAsync(string name, string citizenId = null, int? branch = null, string consultable = "F",
        string referring = "F", string ehu = "F", string ehuAfterHours = "F") =>
        InsertAsync($"""
            INSERT INTO "DOKTORBILGILERI" ("ADSOYAD", "UNVAN", "SABIT_KURUM_ID", "DURUM", "PANELDE_GOSTER", "TCKIMLIKNO", "BRANSI",
                "KONSULTEEDILEBILIR", "POL_GOREVLI", "KURUM_DISI_SEVK_YAPABILIR", "EHU_ONAYI_VEREBILIR", "EHU_ONAYI_VEREBILIR_MESAIDISI")
            VALUES ({name}, 'Uzm. Dr.', 1, 1, 'T', {citizenId}, {branch}, {consultable}, 'T', {referring}, {ehu}, {ehuAfterHours})
            RETURNING "SIRANO" AS "Value"
            """);

    /// <summary>A user of institution 1 (an administrator when admin), signed in through the auth gateway stand-in.</summary>
    public static async Task<(int Id, string Token)> NewUserAsync(bool admin = false, string citizenId = null)
    {
        string name = Unique("i14");
        int id = await InsertAsync($"""
            INSERT INTO "KULLANICILAR" ("SABIT_KURUM_ID", "TURU", "GIRIS_AD", "GIRIS_SIFRE", "AD_SOYAD", "YONETIM_MODULU", "TCKIMLIK_NO", "YOGUN_BAKIM_TAKIP")
            VALUES (1, 0, {name}, 'pw', {"Kullanıcı " + name}, {(admin ? "T" : "F")}, {citizenId}, 'T')
            RETURNING "SIRA_NO" AS "Value"
            """);
        // The sign-in uses the same password just written, so the returned token belongs to this
        // user.
        return (id, await AuthApiFixture.SignInAsync(name, "pw"));
    }

    public static HttpClient ClientWith(this SivitCareApiFixture api, string token)
    {
        // Starts without the fixture's default token and sets the given one as a Bearer header
        // instead.
        var client = api.NewClient(withToken: false);
        client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
        return client;
    }

    public static async Task<JsonElement> JsonAsync(this HttpResponseMessage response)
    {
        // A failing status fails the test with the numeric code and the response body in its
        // message.
        Assert.True(response.IsSuccessStatusCode, $"{(int)response.StatusCode}: {await response.Content.ReadAsStringAsync()}");
        return await response.Content.ReadFromJsonAsync<JsonElement>(Json);
    }
}
