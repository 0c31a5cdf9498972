// Rows that the device, vital, alert, requirement and report jobs read: a stay (KIMLIK_BILGILERI + ONKAYIT with its
// own inpatient protocol number), vital definitions, and users signed in through the auth gateway stand-in.
using System.Net.Http.Json;
using System.Text.Json;
using Backend.Tests.Hbys;
using Lanronix.SivitCare.Ef.Entities;
using Lanronix.SivitCare.Ef.Entities.Enums;
using Microsoft.EntityFrameworkCore;

namespace Backend.Tests.SivitCare.Monitoring;

internal static class MonitoringRows
{
    /// <summary>
    /// Web defaults give camelCase names and case-insensitive reading, so the anonymous request
    /// bodies match the API's JSON.
    /// </summary>
    public static readonly JsonSerializerOptions Json = new(JsonSerializerDefaults.Web);

    /// <summary>
    /// Ten hex digits of a new GUID follow the prefix. For example, Unique("SN") is 13 characters
    /// long.
    /// </summary>
    public static string Unique(string prefix) => prefix + "-" + Guid.NewGuid().ToString("N")[..10];

    /// <summary>An accepted ICU stay; returns (ONKAYIT id, inpatient protocol number, KIMLIK_NO).</summary>
    public static async Task<(int Id, int Protocol, int PatientId)> NewStayAsync(DateTime? discharged = null, string gender = "E")
    {
        await using var context = SivitCareApiFixture.NewContext();
        var patient = new KimlikBilgi { HastaAdi = Unique("Hasta"), Soyadi = "Test", Cinsiyet = gender, DogumTarihi = new DateTime(1980, 1, 1) };
        context.KimlikBilgi.Add(patient);
        await context.SaveChangesAsync();
        // The upper bound of Next is exclusive, so no protocol ever equals 2000000000. The tests
        // use that number as an unknown protocol. Both protocol columns get the same value.
        int protocol = Random.Shared.Next(100_000_000, 2_000_000_000);
        var stay = new Onkayit
        {
            KimlikNo = patient.Id, PolSer = 1, PolSerAlt = 1, YatPol = "Y", Yatis = "Y", Geldi = 1, KayitTarihi = DateTime.Now,
            YprotokolNo = protocol, ProtokolNo = protocol, CikisTarihi = discharged
        };
        context.Onkayit.Add(stay);
        await context.SaveChangesAsync();
        return (stay.Id, protocol, patient.Id);
    }

    /// <summary>A vital definition of the institution 1, written straight to the table (codes must stay free for others).</summary>
    public static async Task<int> NewDefinitionAsync(VitalType type, VitalDefType? code = null, string loinc = null, string name = null)
    {
        await using var context = SivitCareApiFixture.NewContext();
        var definition = new YbIzlemTanim
        {
            Adi = name ?? Unique("Izlem"), Aktif = 1, Tip = type, Kod = code, LoincCode = loinc, SabitKurumId = 1, CarsafForm = "T",
            Overview = "T", Siralama = -1
        };
        context.YbIzlemTanim.Add(definition);
        await context.SaveChangesAsync();
        return definition.Id;
    }

    /// <summary>A user (admin when <paramref name="admin"/>) holding the given module permissions; returns a client with its token.</summary>
    public static async Task<HttpClient> NewUserClientAsync(SivitCareApiFixture api, bool admin, params string[] permissions)
    {
        string name = Unique("u");
        await using (var context = SivitCareApiFixture.NewContext())
        {
            // SqlQueryRaw<int> reads a scalar from a column named "Value", hence the alias on
            // SIRA_NO. {0} and {1} are sent as parameters. The password 'pw' written here is the
            // one used for sign-in below.
            int userId = context.Database.SqlQueryRaw<int>(
                "INSERT INTO \"KULLANICILAR\" (\"SABIT_KURUM_ID\", \"TURU\", \"GIRIS_AD\", \"GIRIS_SIFRE\", \"AD_SOYAD\", \"YONETIM_MODULU\") " +
                "VALUES (1, 0, {0}, 'pw', 'Test Kullanıcı', {1}) RETURNING \"SIRA_NO\" AS \"Value\"", name, admin ? "T" : "F").AsEnumerable().First();
            foreach (string key in permissions)
            {
                // FirstAsync throws when a permission key does not exist under this module code,
                // so a mistyped key fails the setup.
                int permissionId = await context.PermissionType.Where(p => p.PermissionKey == key && p.ModuleCode == 1001145).Select(p => p.Id).FirstAsync();
                context.UserPermission.Add(new UserPermission { UserId = userId, PermissionId = permissionId });
            }
            // The permissions are saved before the user signs in.
            await context.SaveChangesAsync();
        }
        string token = await AuthApiFixture.SignInAsync(name, "pw");
        var client = new HttpClient { BaseAddress = api.Address };
        client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
        return client;
    }

    /// <summary>
    /// A non-success answer throws with its status and body, so a failing step shows the server's
    /// reply. A successful body is parsed into a JsonElement.
    /// </summary>
    public static async Task<JsonElement> ReadAsync(this HttpResponseMessage response)
    {
        string body = await response.Content.ReadAsStringAsync();
        if (!response.IsSuccessStatusCode)
            throw new Xunit.Sdk.XunitException($"{(int)response.StatusCode}: {body}");
        return JsonSerializer.Deserialize<JsonElement>(body, Json);
    }

    public static Task<HttpResponseMessage> PostJsonAsync(this HttpClient client, string url, object body) => client.PostAsJsonAsync(url, body, Json);
    public static Task<HttpResponseMessage> PutJsonAsync(this HttpClient client, string url, object body) => client.PutAsJsonAsync(url, body, Json);

    /// <summary>Local time as the program writes it (DateTime.Now), without an offset.</summary>
    public static string At(DateTime time) => time.ToString("yyyy-MM-ddTHH:mm:ss");
}
