// Stand-in for the main HBYS API ("karmedapi", SivitCare:LanronixApiUrl) that 008 PatientSvc forwards to. It takes
// the calls PatientSvc sends and does them on the hbys database (ONKAYIT, ODABILGISI, SERVIS_ALT,
// YUKLENEN_HIZMETLER), answering in the shapes PatientSvc reads:
//   POST   api/yatis/kabul                     admission: bed, unit, nurse          -> {Islem, Hata}
//   POST   api/yatis/nakil                     transfer to another unit/physician    -> {Islem, Hata}
//   DELETE api/yatis/nakil?onkayitId=          undo the last transfer of the stay    -> true/false
//   POST   api/yatis/taburcu                   discharge                             -> {Islem, Hata}
//   DELETE api/yatis/taburcu/{id}              cancel the discharge (or its preparation) -> {Islem, Hata}
//   POST   api/yatis/taburcu/hazirlik          discharge preparation                 -> {Islem, Hata}
//   POST   api/yatis/taburcu/kontrol           can the stay be discharged            -> {Islem, Hata}
//   POST   api/yatis/taburcu/kesinlestir       discharge with the prepared status    -> {Islem, Hata}
//   POST   api/yatis/havale/{type}             referral (HSE): a new stay in the unit -> its id
//   PUT    api/hastakabul/hizmettarihguncelle  service dates of the stay             -> OrderDateUpdateRes
//   GET    api/Generic/Version                 the version of this stand-in (health check)
//   POST   api/hastakabul/taniekle             add diagnoses (TANI_ONTANI) to a stay (PatientDiagnosisSvc) -> CevapHastaTaniDto
//   POST   api/hastakabul/anatani              make a diagnosis the main one         -> {Islem, Aciklama}
//   POST   api/hastakabul/kesintani            set a diagnosis draft/definitive      -> {Islem, Aciklama}
//   DELETE api/hastakabul/tanisil              delete a diagnosis                    -> {Islem, Aciklama}
//   POST   api/hastakabul/HizmetIsle           charge services to a stay (YUKLENEN_HIZMETLER, ServiceSharedSvc) -> CevapHizmetIslemeDto
//   POST   api/hastakabul/HizmetIsle/{id}/kural  can services be processed on the stay -> CevapHizmetIslemeKuralKontrolDto
//   DELETE api/hastakabul/hizmetsil            delete a charged service (PatientServiceSvc) -> CevapHizmetSilDto
// PatientSvc builds its URLs as "{BaseAddress}/api/...", so a doubled slash in the path is collapsed first.
using System.Reflection;
using System.Text.Json;
using HbysApi;

var builder = WebApplication.CreateBuilder(new WebApplicationOptions
{
    Args = args,
    ContentRootPath = AppContext.BaseDirectory
});
// PatientSvc reads the answers with System.Text.Json defaults: property names as declared (Islem, Hata).
builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.PropertyNamingPolicy = null);
builder.Services.AddSingleton(new StayStore(builder.Configuration.GetConnectionString("Hbys")));
builder.Services.AddSingleton(new DiagnosisStore(builder.Configuration.GetConnectionString("Hbys")));
builder.Services.AddSingleton(new ServiceStore(builder.Configuration.GetConnectionString("Hbys")));

var app = builder.Build();
app.Use(async (context, next) =>
{
    var path = context.Request.Path.Value ?? "";
    while (path.Contains("//")) path = path.Replace("//", "/");
    context.Request.Path = path.Length > 1 ? path.TrimEnd('/') : path;
    await next();
});
app.UseRouting();

app.MapGet("/api/Generic/Version", () => Results.Ok(new { VersionStr = Assembly.GetExecutingAssembly().GetName().Version!.ToString() }));

app.MapPost("/api/yatis/kabul", async (JsonElement body, StayStore store) =>
    Results.Ok(await store.AdmitAsync(body.Int("onkayit_id"), body.Int("yatakId"), body.Int("yatisBirimi"), body.Int("hemsirekodu"))));

app.MapPost("/api/yatis/nakil", async (JsonElement body, StayStore store) =>
    Results.Ok(await store.TransferAsync(body.Int("onkayit_id"), body.Int("eskiBaskonsServisGrup"),
        body.Int("eskiBaskonsServisAlt"), body.Int("hekimKodu"))));

app.MapDelete("/api/yatis/nakil", async (int onkayitId, StayStore store) => Results.Ok(await store.UndoTransferAsync(onkayitId)));

app.MapPost("/api/yatis/taburcu", async (JsonElement body, StayStore store) =>
    Results.Ok(await store.DischargeAsync(body.Int("onkayit_id"), body.Int("taburcuDurumu"), body.Date("taburcuTarihi"))));

app.MapDelete("/api/yatis/taburcu/{id:int}", async (int id, StayStore store) => Results.Ok(await store.CancelDischargeAsync(id)));

app.MapPost("/api/yatis/taburcu/hazirlik", async (JsonElement body, StayStore store) =>
    Results.Ok(await store.PrepareDischargeAsync(body.Int("onkayit_id"), body.Int("durum"))));

app.MapPost("/api/yatis/taburcu/kontrol", async (JsonElement body, StayStore store) =>
    Results.Ok(await store.CheckDischargeAsync(body.Int("onkayitId"), body.Date("taburcuTarihi"))));

app.MapPost("/api/yatis/taburcu/kesinlestir", async (JsonElement body, StayStore store) =>
    Results.Ok(await store.ConfirmDischargeAsync(body.Int("preRegisterId"), body.Date("date"), body.Int("preprationStatus"))));

app.MapPost("/api/yatis/havale/{type:int}", async (int type, JsonElement body, StayStore store) =>
{
    var (id, error) = await store.ReferAsync(body.Int("onkayit_id"), type, body.Int("istemAlanKullaniciBirimi"), body.Int("tahminiYatacagiGun"));
    return error == null ? Results.Ok(id) : Results.Problem(title: error, statusCode: StatusCodes.Status400BadRequest);
});

app.MapPut("/api/hastakabul/hizmettarihguncelle", async (JsonElement body, StayStore store) =>
{
    var ids = body.TryGetProperty("hizmetidleri", out var list) && list.ValueKind == JsonValueKind.Array
        ? list.EnumerateArray().Select(e => e.GetInt32()).ToArray()
        : Array.Empty<int>();
    return Results.Ok(await store.UpdateServiceDatesAsync(body.Int("onkayitid"), body.Date("hizmetzamani"), ids));
});

app.MapPost("/api/hastakabul/taniekle", async (JsonElement body, DiagnosisStore store) =>
    Results.Ok(await store.AddAsync(body.Int("OnkayitId"), body.TryGetProperty("Tanilar", out var list) && list.ValueKind == JsonValueKind.Array
        ? list.EnumerateArray().Select(t => (t.Int("Icd10Id"), t.Int("TaniTuru"))).ToList()
        : new List<(int?, int?)>())));

app.MapPost("/api/hastakabul/anatani", async (JsonElement body, DiagnosisStore store) =>
    Results.Ok(await store.SetMainAsync(body.Int("OnkayitId"), body.Int("TaniOntaniId"))));

app.MapPost("/api/hastakabul/kesintani", async (JsonElement body, DiagnosisStore store) =>
    Results.Ok(await store.SetTypeAsync(body.Int("OnkayitId"), body.Int("TaniOntaniId"), body.Int("YeniTaniTuru"))));

app.MapDelete("/api/hastakabul/tanisil", async (HttpRequest request, DiagnosisStore store) =>
{
    var body = await JsonSerializer.DeserializeAsync<JsonElement>(request.Body);
    return Results.Ok(await store.RemoveAsync(body.Int("OnkayitId"), body.Int("TaniOntaniId")));
});

app.MapPost("/api/hastakabul/HizmetIsle", async (HttpRequest request, JsonElement body, ServiceStore store) =>
    Results.Ok(await store.AddAsync(body.Int("OnkayitId"), body.TryGetProperty("HizmetIlaclar", out var list) && list.ValueKind == JsonValueKind.Array
        ? list.EnumerateArray().Select(h => new ServiceStore.Hizmet(h.Int("HizmetId"), h.Int("DoktorId"), h.Bool("DosyaDoktorunuKullan"),
            h.Date("IslemTarihi"), h.Int("YuklenenHizmetTuru") ?? 0, h.Decimal("Adet") ?? 1, h.Decimal("DsPuan") ?? -1, h.Bool("Ucretli"))).ToList()
        : new List<ServiceStore.Hizmet>(), request.UserId())));

app.MapPost("/api/hastakabul/HizmetIsle/{id:int}/kural", async (int id, ServiceStore store) => Results.Ok(await store.CheckAsync(id)));

app.MapDelete("/api/hastakabul/hizmetsil", async (HttpRequest request, ServiceStore store) =>
{
    var body = await JsonSerializer.DeserializeAsync<JsonElement>(request.Body);
    return Results.Ok(await store.RemoveAsync(body.Int("YuklenenId")));
});

app.Run();

namespace HbysApi
{
    internal static class JsonBody
    {
        public static int? Int(this JsonElement body, string name) =>
            body.TryGetProperty(name, out var v) && v.ValueKind == JsonValueKind.Number ? v.GetInt32() : null;

        public static decimal? Decimal(this JsonElement body, string name) =>
            body.TryGetProperty(name, out var v) && v.ValueKind == JsonValueKind.Number ? v.GetDecimal() : null;

        public static bool Bool(this JsonElement body, string name) =>
            body.TryGetProperty(name, out var v) && v.ValueKind == JsonValueKind.True;

        /// <summary>The user id (nameidentifier claim) of the caller's bearer token, unverified; null without one.</summary>
        public static int? UserId(this HttpRequest request)
        {
            var header = request.Headers.Authorization.ToString();
            var parts = header.StartsWith("Bearer ") ? header[7..].Split('.') : Array.Empty<string>();
            if (parts.Length < 2) return null;
            var payload = parts[1].Replace('-', '+').Replace('_', '/');
            payload = payload.PadRight(payload.Length + (4 - payload.Length % 4) % 4, '=');
            using var json = JsonDocument.Parse(Convert.FromBase64String(payload));
            var claim = json.RootElement.EnumerateObject().FirstOrDefault(c => c.Name.EndsWith("/nameidentifier")).Value;
            return claim.ValueKind == JsonValueKind.Undefined ? null : int.TryParse(claim.ToString(), out var id) ? id : null;
        }

        public static DateTime? Date(this JsonElement body, string name) =>
            body.TryGetProperty(name, out var v) && v.ValueKind == JsonValueKind.String && DateTime.TryParse(v.GetString(), out var d)
                ? d
                : null;
    }

    /// <summary>The answer of most calls: whether it was done, and why not.</summary>
    public record IslemCevap(bool Islem, string Hata);

    public record OrderDateUpdateRes(bool Islem, bool Basarili, bool Uyari, string UyariMesaji, string BasariMesaji, int? Deger);
}
