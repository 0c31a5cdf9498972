/*
 * Shared helpers for the nursing-form tests. NewStayAsync writes a new patient and stay straight
 * into the database through a fixture context, and the Stay it returns fills those ids into JSON
 * body and path templates. SendAsync and its four verb wrappers send the filled text over a client
 * and hand back the status with the parsed body. Ids and Title read list answers and problem
 * answers, and EnsureFallLookupsAsync seeds the lookup rows the fall forms need.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using Backend.Tests.Hbys;
using Lanronix.SivitCare.Ef.Entities;

namespace Backend.Tests.SivitCare.NursingForms;

/// <summary>A patient with an intensive-care stay of its own, made for one test.</summary>
public record Stay(int PatientId, int PreRegisterId, int ProtocolNo)
{
    /// <summary>The body with {pre}, {prot}, {pat} and {now} (a minute ago) filled in.</summary>
    public string Fill(string template, int id = 0) => template
        .Replace("{pre}", PreRegisterId.ToString()).Replace("{prot}", ProtocolNo.ToString())
        .Replace("{pat}", PatientId.ToString()).Replace("{id}", id.ToString())
        .Replace("{now}", DateTime.Now.AddMinutes(-1).ToString("yyyy-MM-ddTHH:mm:ss"));
}

/// <summary>Calls of the nursing-form jobs on the running SivitCare program (SivitCareApiFixture).</summary>
public static class NursingFormsApi
{
    /// <summary>
    /// The unit argument becomes the stay's PolSerAlt, so a test can place the stay in a unit it
    /// made itself.
    /// </summary>
    public static async Task<Stay> NewStayAsync(int unit = 1, DateTime? birthDate = null)
    {
        await using var context = SivitCareApiFixture.NewContext();
        // The random eight-character suffix keeps the patient name different from one test to the
        // next.
        var patient = new KimlikBilgi { HastaAdi = "J4-" + Guid.NewGuid().ToString("N")[..8], Soyadi = "Test", Cinsiyet = "K", DogumTarihi = birthDate };
        context.KimlikBilgi.Add(patient);
        // The patient is saved before the stay is built because patient.Id is read below as the
        // stay's KimlikNo.
        await context.SaveChangesAsync();
        var stay = new Onkayit
        {
            KimlikNo = patient.Id, PolSer = 1, PolSerAlt = unit, YatPol = "Y", Yatis = "Y", KayitTarihi = DateTime.Now,
            Geldi = 1, SabitKurumId = 1, YprotokolNo = TestDb.NewId()
        };
        context.Onkayit.Add(stay);
        await context.SaveChangesAsync();
        // ProtocolNo is the TestDb.NewId value set above; Fill later writes it wherever a template
        // has {prot}.
        return new Stay(patient.Id, stay.Id, stay.YprotokolNo!.Value);
    }

    public static async Task<(HttpStatusCode Code, JsonElement Body)> SendAsync(HttpClient client, HttpMethod method, string path, string json = null)
    {
        using var request = new HttpRequestMessage(method, path);
        // GET and DELETE pass no json, so their request carries no content.
        if (json != null)
            request.Content = new StringContent(json, Encoding.UTF8, "application/json");
        using var response = await client.SendAsync(request);
        string text = await response.Content.ReadAsStringAsync();
        JsonElement body = default;
        // A body is parsed only when it starts with { or [, or is exactly true or false. An empty
        // 204 answer or a bare number such as 3 leaves body as the default element, so callers
        // that need a plain-number answer read the content themselves. Clone gives an element that
        // does not depend on the parsed document.
        if (text.Length > 0 && (text[0] == '{' || text[0] == '[' || text == "true" || text == "false"))
            body = JsonDocument.Parse(text).RootElement.Clone();
        return (response.StatusCode, body);
    }

    public static Task<(HttpStatusCode Code, JsonElement Body)> PostAsync(HttpClient c, string path, string json) => SendAsync(c, HttpMethod.Post, path, json);
    public static Task<(HttpStatusCode Code, JsonElement Body)> PutAsync(HttpClient c, string path, string json) => SendAsync(c, HttpMethod.Put, path, json);
    public static Task<(HttpStatusCode Code, JsonElement Body)> GetAsync(HttpClient c, string path) => SendAsync(c, HttpMethod.Get, path);
    public static Task<(HttpStatusCode Code, JsonElement Body)> DeleteAsync(HttpClient c, string path) => SendAsync(c, HttpMethod.Delete, path);

    /// <summary>The ids in a list answer (204: none).</summary>
    public static List<int> Ids((HttpStatusCode Code, JsonElement Body) answer) =>
        answer.Code == HttpStatusCode.NoContent ? new List<int>()
            : answer.Body.EnumerateArray().Select(e => (int)e.GetProperty("id").GetDecimal()).ToList();

    /// <summary>
    /// Lookup rows the fall forms check (FATURA_ACIKLAMA 79 risk score, 80 place, 194-196 precautions; SKRSMESLEKLER
    /// nurse). Fixed codes, inserted before any call reads (and caches) the lists.
    /// </summary>
    public static async Task EnsureFallLookupsAsync()
    {
        // ON CONFLICT DO NOTHING lets every test call this again once the rows exist.
        await TestDb.ExecAsync(
            "INSERT INTO \"FATURA_ACIKLAMA\" (\"UST_NO\", \"KODU\", \"ACIKLAMA\", \"AKTIF\", \"SIRALAMA\") VALUES " +
            "(80, '1', 'Hasta odası', 1, 1), (79, '2', 'Yüksek risk', 1, 1), (194, '11', 'Yatak kenarlıkları kaldırıldı', 1, 1), " +
            "(195, '12', 'Zil yakına konuldu', 1, 1), (196, '13', 'Refakatçi bilgilendirildi', 1, 1) ON CONFLICT DO NOTHING");
        // Code 2221 is the notifierJob value that the fall-follow bodies send.
        await TestDb.ExecAsync(
            "INSERT INTO \"SKRSMESLEKLER\" (\"ID\", \"ADI\", \"KODU\", \"UST_ID\", \"AKTIF\") VALUES (2221, 'Hemşire', 2221, 0, 1) ON CONFLICT DO NOTHING");
    }

    /// <summary>
    /// GetProperty throws when the body has no title, so this is only for answers that carry a
    /// problem body.
    /// </summary>
    public static string Title(JsonElement problem) => problem.GetProperty("title").GetString();
}
