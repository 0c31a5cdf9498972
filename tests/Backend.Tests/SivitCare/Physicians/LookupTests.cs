/*
 * Covers the lookup, physician, personnel and user endpoints. Each test seeds rows that carry a
 * random token or unique name and then searches by it, so rows from other tests or earlier runs
 * cannot match. Results are compared as exact ordered sequences, which checks filtering and
 * sorting together. One test also clears a cache entry through the Redis client before reading, so
 * that the rows it just seeded are served.
 */
using System.Net;
using System.Text.Json;
using Microsoft.Extensions.Caching.StackExchangeRedis;
using Microsoft.Extensions.Options;
using Xunit;
using static Backend.Tests.SivitCare.Physicians.PhysicianData;

namespace Backend.Tests.SivitCare.Physicians;

/// <summary>Lookups (Constants), physicians, personnel and users: the running program over HTTP.</summary>
[Collection("SivitCareApi")]
public class LookupTests
{
    private readonly SivitCareApiFixture _api;

    public LookupTests(SivitCareApiFixture api) => _api = api;

    /// <summary>
    /// "q" plus eight hex digits, for example q1a2b3c4d: short enough to use as a search key and
    /// unlikely to repeat.
    /// </summary>
    private static string Token() => "q" + Guid.NewGuid().ToString("N")[..8];
    /// <summary>
    /// An 11-digit number from 10,000,000,000 to 99,999,999,998, since the upper bound of NextInt64
    /// is exclusive; it serves as a citizen id.
    /// </summary>
    private static string TcNo() => Random.Shared.NextInt64(10_000_000_000, 99_999_999_999).ToString();

    /// <summary>
    /// Projects one string property of each array element, name by default, for sequence
    /// comparison.
    /// </summary>
    private static IEnumerable<string> Names(JsonElement list, string property = "name") =>
        list.EnumerateArray().Select(e => e.GetProperty(property).GetString());

    [Fact]
    public async Task Constants_search_the_lookup_tables()
    {
        string t = Token();
        // Random values of 1,000,000 or more give this run its own invoice-description parent and
        // institution type.
        int parent = Random.Shared.Next(1_000_000, int.MaxValue), institutionType = Random.Shared.Next(1_000_000, int.MaxValue);
        await ExecAsync($"""INSERT INTO "ICD_10" ("KOD", "ACIKLAMA") VALUES ('J18.9', {"Pnömoni " + t})""");
        await ExecAsync($"""INSERT INTO "ATC" ("ATC_KODU", "ATC") VALUES ('J01CA04', {"Amoksisilin " + t})""");
        int nanda = await InsertAsync($"""INSERT INTO "TANI_NANDA" ("KODU", "ADI", "AKTIF") VALUES ('00032', {"Etkisiz solunum örüntüsü " + t}, 1) RETURNING "SIRA_NO" AS "Value" """);
        // Two care-plan rows of different TURU for the same nursing diagnosis; the type=1 query
        // below must return only the first.
        await ExecAsync($"""INSERT INTO "HSBPLANI_SABITLERI" ("TANI_KODU", "TURU", "ACIKLAMA", "AKTIF") VALUES ({nanda}, 1, {"SpO2 > %92 " + t}, 1), ({nanda}, 2, {"Pozisyon ver " + t}, 1)""");
        await ExecAsync($"""INSERT INTO "CLINIC" ("KODU", "ADI", "TUTAR", "BAGLANTI_TURU") VALUES ('901.620', {"Hemogram " + t}, 12.5, 3)""");
        int service = await InsertAsync($"""INSERT INTO "HIZMET_KALEMI" ("HIZMET_KODU", "TETKIK_ISMI") VALUES ('530.040', 'CRP') RETURNING "SIRANO" AS "Value" """);
        int package = await InsertAsync($"""INSERT INTO "PAKET_GRUBU" ("PAKET_ISMI") VALUES ({"Sepsis paketi " + t}) RETURNING "SIRA_NO" AS "Value" """);
        await ExecAsync($"""INSERT INTO "PAKET_HIZMETI" ("TETKIK_SIRA", "PAKET_KODU", "ADET", "SIRALAMA", "TURU") VALUES ({service}, {package}, 1, 1, 0)""");
        // Three children of one parent: the row with AKTIF 0 must be left out and the rest ordered
        // by SIRALAMA, so A comes before B although B is inserted first.
        await ExecAsync($"""INSERT INTO "FATURA_ACIKLAMA" ("UST_NO", "KODU", "ACIKLAMA", "AKTIF", "SIRALAMA") VALUES ({parent}, 'B', 'İkinci', 1, 2), ({parent}, 'A', 'Birinci', 1, 1), ({parent}, 'C', 'Pasif', 0, 3)""");
        await ExecAsync($"""INSERT INTO "GONDEREN_KURUM" ("TURU", "KURUM_ADI") VALUES ({institutionType}, {"Devlet Hastanesi " + t})""");
        using var client = _api.NewClient(withToken: true);
        async Task<JsonElement> Get(string path) => await (await client.GetAsync(path)).JsonAsync();

        Assert.Equal(new[] { "J18.9" }, Names(await Get($"api/v1/constants/icd?key={t}"), "code"));
        // The ATC query is sent with the token upper-cased and still matches, so that search
        // ignores case.
        Assert.Equal(new[] { "Amoksisilin " + t }, Names(await Get($"api/v1/constants/atc?key={t.ToUpperInvariant()}")));
        Assert.Equal(new[] { "Etkisiz solunum örüntüsü " + t }, Names(await Get($"api/v1/constants/nursingdiagnosis?key={t}")));
        Assert.Equal(new[] { "SpO2 > %92 " + t }, Names(await Get($"api/v1/constants/ncpconstants?key={t}&ndId={nanda}&type=1")));
        Assert.Equal(new[] { "Hemogram " + t }, Names(await Get($"api/v1/constants/services?key={t}&type=1")));
        var packages = await Get($"api/v1/constants/packageservices?key={t}");
        // The package is found by its name and nests its services; it must contain the one CRP
        // service linked through PAKET_HIZMETI.
        Assert.Equal("CRP", Assert.Single(Assert.Single(packages.EnumerateArray()).GetProperty("serviceDtos").EnumerateArray()).GetProperty("name").GetString());
        Assert.Equal(new[] { "A", "B" }, Names(await Get($"api/v1/constants/invoicedescription/{parent}"), "code"));
        Assert.Equal(new[] { "Devlet Hastanesi " + t }, Names(await Get($"api/v1/constants/sendinginstitutions/{institutionType}")));
    }

    [Theory]
    [InlineData(44, false)] // TanimGruplari.ACILIALACAK: kept per institution
    [InlineData(0, true)]   // any other group (a fresh one): shared by the institutions
    public async Task Definitions_of_the_institution_groups_are_those_of_the_users_institution(int group, bool otherInstitutionListed)
    {
        // Zero in the data stands for a freshly drawn group number no other row uses.
        if (group == 0)
            group = Random.Shared.Next(1_000_000, int.MaxValue);
        string own = Unique("Tanım"), other = Unique("Tanım");
        // The same group gets one definition in institution 1 and one in institution 2.
        await ExecAsync($"""INSERT INTO "TANIMLAMALAR" ("ACIKLAMA", "GRUP", "SABIT_KURUM_ID") VALUES ({own}, {group}, 1), ({other}, {group}, 2)""");
        // The lists are cached in Redis for an hour: drop the one of this group.
        using (var cache = new RedisCache(Options.Create(new RedisCacheOptions { Configuration = "127.0.0.1:6379" })))
            await cache.RemoveAsync($"Definitions_{group}_1");
        using var client = _api.NewClient(withToken: true);

        var names = Names(await (await client.GetAsync($"api/v1/constants/definitions/{group}")).JsonAsync()).ToList();

        Assert.Contains(own, names);
        // For group 44 the institution 2 row must be absent; for the fresh group it must be listed
        // as well.
        Assert.Equal(otherInstitutionListed, names.Contains(other));
    }

    [Fact]
    public async Task Physicians_are_found_by_name_department_referral_and_consultation()
    {
        string t = Token();
        string departmentName = Unique("Kardiyoloji"), unitName = Unique("KVC YB");
        int department = await InsertAsync($"""INSERT INTO "SERVIS" ("BOLUMU") VALUES ({departmentName}) RETURNING "SIRANO" AS "Value" """);
        // The unit belongs to the new department in institution 1.
        int unit = await InsertAsync($"""INSERT INTO "SERVIS_ALT" ("SERVIS_SIRA", "SERVIS", "SERVIS_ADI", "SABIT_KURUM_ID", "YOGUN_BAKIM_TIPI") VALUES ({department}, 'T', {unitName}, 1, 2) RETURNING "SIRA_NO" AS "Value" """);
        // Only this doctor gets a branch and the consultable and referral flags, so each filtered
        // search below must return just this doctor.
        int consultant = await NewDoctorAsync("Ayşe " + t, branch: department, consultable: "T", referring: "T");
        int other = await NewDoctorAsync("Mehmet " + t);
        // This assignment links the consultant to the department and unit; the departmentId filter
        // below is given the unit's id, and the detail reads its department names from here.
        await ExecAsync($"""INSERT INTO "CALISTIGI_SERVIS" ("DOKTOR_KODU", "GOREV_SERVIS", "GOREV_SERVIS_ALT") VALUES ({consultant}, {department}, {unit})""");
        using var client = _api.NewClient(withToken: true);
        async Task<JsonElement> Get(string path) => await (await client.GetAsync(path)).JsonAsync();

        Assert.Equal("Ayşe " + t, (await Get($"api/v1/physician/{consultant}")).GetProperty("fullName").GetString());
        // Both doctors match the token, and they are expected in this order, Ayşe before Mehmet.
        Assert.Equal(new[] { "Ayşe " + t, "Mehmet " + t }, Names(await Get($"api/v1/physician/search?key={t}"), "fullName"));
        Assert.Equal(new[] { "Ayşe " + t }, Names(await Get($"api/v1/physician/search?key={t}&departmentId={unit}"), "fullName"));
        Assert.Equal(new[] { "Ayşe " + t }, Names(await Get($"api/v1/physician/search/referred?key={t}"), "fullName"));
        Assert.Equal(new[] { "Ayşe " + t }, Names(await Get($"api/v1/physician/search/consultation/{department}?key={t}"), "fullName"));
        var detail = (await Get($"api/v1/physician/search/detail?key={t}")).EnumerateArray().ToDictionary(d => d.GetProperty("doctorId").GetInt32());
        Assert.Equal(departmentName, detail[consultant].GetProperty("department").GetString());
        Assert.Equal(unitName, detail[consultant].GetProperty("subDepartment").GetString());
        // The doctor with no assigned unit reports subDepartmentId as 0.
        Assert.Equal(0, detail[other].GetProperty("subDepartmentId").GetInt32());
    }

    [Fact]
    public async Task Personnel_still_working_are_found_by_name_and_their_photo_is_served()
    {
        string t = Token(), tc = TcNo();
        // One person still working, with a citizen id, and one marked as having left, with none;
        // only the first may be found.
        await ExecAsync($"""
            INSERT INTO "PER_PERSONEL" ("PERSONEL_ADI", "SOYADI", "TC_KIMLIK_NO", "ISTEN_AYRILDI")
            VALUES ({t + "zeynep"}, 'Kaya', {tc}, NULL), ({t + "ali"}, 'Kaya', NULL, 'T')
            """);
        // The photo bytes must come back unchanged, served with an image/png content type.
        byte[] photo = { 0x89, 0x50, 0x4E, 0x47, 1, 2, 3 };
        await ExecAsync($"""INSERT INTO "PDK_PERSONEL_RESIMLERI" ("TC_KIMLIK_NO", "RESIM") VALUES ({tc}, {photo})""");
        using var client = _api.NewClient(withToken: true);

        // The upper-cased token still finds the lower-case first name.
        var found = await (await client.GetAsync($"api/v1/personnel/search?key={t.ToUpperInvariant()}")).JsonAsync();
        var image = await client.GetAsync($"api/v1/personnel/photo/{tc}");

        Assert.Equal(new[] { tc }, found.EnumerateArray().Select(p => p.GetProperty("citizenId").GetString()));
        Assert.Equal("image/png", image.Content.Headers.ContentType!.MediaType);
        Assert.Equal(photo, await image.Content.ReadAsByteArrayAsync());
    }

    [Fact]
    public async Task A_user_with_a_physician_record_is_listed_as_an_intensive_care_doctor()
    {
        string tc = TcNo();
        // The doctor and the user share one citizen id, which is what links the user to the
        // physician record.
        int doctor = await NewDoctorAsync(Unique("Dr"), tc);
        var (userId, token) = await NewUserAsync(citizenId: tc);
        using var client = _api.NewClient(withToken: true);
        // A client signed in as the new user, for the call that reports the caller's own type.
        using var doctorClient = _api.ClientWith(token);

        var user = await (await client.GetAsync($"api/v1/user/{userId}")).JsonAsync();
        var doctors = await (await client.GetAsync("api/v1/user/all?doctorAndNurseType=0")).JsonAsync();
        string name = user.GetProperty("fullName").GetString();
        // The full name is escaped because it holds a space and non-ASCII letters.
        var found = await (await client.GetAsync($"api/v1/user/search?key={Uri.EscapeDataString(name)}&type=0")).JsonAsync();
        var type = await (await doctorClient.GetAsync("api/v1/user/getactiveusertype")).JsonAsync();

        Assert.Equal(doctor, user.GetProperty("doctorId").GetInt32());
        Assert.Contains(doctors.EnumerateArray(), d => d.GetProperty("id").GetInt32() == userId && d.GetProperty("doctorId").GetInt32() == doctor);
        Assert.Equal(new[] { userId }, found.EnumerateArray().Select(u => u.GetProperty("id").GetInt32()));
        Assert.Equal(0, type.GetInt32()); // DoctorAndNurseType.Doctor
    }
}
