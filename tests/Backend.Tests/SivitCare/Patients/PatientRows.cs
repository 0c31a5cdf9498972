// Rows and calls the patient tests share: a patient with an intensive-care stay, a bed, and a JSON call to the running
// SivitCare API (SivitCareApiFixture).
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using Lanronix.SivitCare.Ef.Entities;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Backend.Tests.SivitCare.Patients;

/// <summary>
/// Helpers brought in with using static by the patient test classes. Each seeding helper opens and
/// disposes its own context, so its rows are saved before any API call sees them.
/// </summary>
internal static class PatientRows
{
    /// <summary>
    /// Web defaults write camelCase names and read property names case-insensitively.
    /// </summary>
    public static readonly JsonSerializerOptions Json = new(JsonSerializerDefaults.Web);
    private static readonly Random Random = new();

    /// <summary>
    /// Appends the first ten hex characters of a new GUID, so names and codes don't collide across
    /// tests. For example, Unique("O")[..6] in BedAsync keeps "O-" and four hex digits.
    /// </summary>
    public static string Unique(string prefix) => prefix + "-" + Guid.NewGuid().ToString("N")[..10];

    /// <summary>
    /// Random is not thread-safe, so draws lock on the instance. Results fall from 100,000,000 to
    /// 1,999,999,999, because the upper bound is exclusive.
    /// </summary>
    public static int NewNo() { lock (Random) return Random.Next(100_000_000, 2_000_000_000); }

    /// <summary>A patient and an inpatient stay (ONKAYIT, YAT_POL = Y) in an intensive-care unit of institution 1.</summary>
    public static async Task<(int PatientId, int VisitId, int UnitId, int ProtocolNo)> StayAsync(bool accepted = true, string name = null)
    {
        await using var context = SivitCareApiFixture.NewContext();
        var unit = new ServisAlt { ServisAdi = Unique("YB"), YogunBakimTipi = 2, SabitKurumId = 1 };
        var patient = new KimlikBilgi { HastaAdi = name ?? Unique("Hasta"), Soyadi = "Test", Cinsiyet = "K" };
        context.AddRange(unit, patient);
        // Saved first so the generated unit and patient ids exist before the stay refers to them.
        await context.SaveChangesAsync();
        // Yatis is "Y" for an accepted stay and null for one still waiting. The registration time
        // is two hours back, so later timestamps in the tests fall after it.
        var stay = new Onkayit
        {
            KimlikNo = patient.Id, PolSer = 1, PolSerAlt = unit.Id, YatPol = "Y", Yatis = accepted ? "Y" : null,
            KayitTarihi = DateTime.Now.AddHours(-2), Geldi = 1, YprotokolNo = NewNo(), SabitKurumId = 1
        };
        context.Onkayit.Add(stay);
        await context.SaveChangesAsync();
        // YprotokolNo was set from NewNo above, so .Value holds that number.
        return (patient.Id, stay.Id, unit.Id, stay.YprotokolNo!.Value);
    }

    public static async Task<int> BedAsync(int unitId, RoomStatus status)
    {
        await using var context = SivitCareApiFixture.NewContext();
        var bed = new OdaBilgisi
        {
            Odano = Unique("O")[..6], YatakNo = "A", OdaAdi = "Oda", Servis = unitId, Konum = unitId, OdaDurum = status,
            Turu = 1, Goster = 1, Yatakkodu = Unique("Y"), SabitKurumId = 1
        };
        context.OdaBilgisi.Add(bed);
        await context.SaveChangesAsync();
        return bed.Id;
    }

    /// <summary>
    /// Sends one request and returns its status and body. A JSON body is parsed and cloned so it
    /// outlives the disposed JsonDocument. Any other body, including an empty one, is returned as a
    /// JSON string element holding the raw text.
    /// </summary>
    public static async Task<(HttpStatusCode Status, JsonElement Body)> SendAsync(HttpClient client, HttpMethod method, string path, object body = null)
    {
        using var request = new HttpRequestMessage(method, path);
        if (body != null)
            request.Content = JsonContent.Create(body, options: Json);
        using var response = await client.SendAsync(request);
        string text = await response.Content.ReadAsStringAsync();
        // The Content-Type header may be missing, hence the null-conditional chain.
        bool json = response.Content.Headers.ContentType?.MediaType?.Contains("json") == true && !string.IsNullOrWhiteSpace(text);
        return (response.StatusCode, json ? JsonDocument.Parse(text).RootElement.Clone() : JsonSerializer.SerializeToElement(text));
    }
}
