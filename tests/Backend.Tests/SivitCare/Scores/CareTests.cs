/*
 * Integration tests for the stay-level care endpoints, run through the shared SivitCareApi
 * fixture. Each test creates its own stay or user through ScoreData, so a test reads back only the
 * rows it wrote. Requests go out through a client carrying a token, and answers are read as JSON.
 * Some tests also open a fresh database context to seed rows or to check what the API stored. The
 * areas covered are Glasgow coma scale records, states of consciousness, care levels and their
 * rule-based proposal, per-user favorites and Firebase pairings with their unit topics.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using Lanronix.SivitCare.Ef.Entities;
using Lanronix.SivitCare.Ef.Entities.Enums;
using Xunit;

namespace Backend.Tests.SivitCare.Scores;

/// <summary>GlasgowComaScale, StateOfConsciousness, CareLevel (and its proposal), Favorite and Firebase pairings.</summary>
[Collection("SivitCareApi")]
public class CareTests
{
    /// <summary>
    /// Shared by every test in the collection; it gives out HTTP clients and database contexts for
    /// the running program.
    /// </summary>
    private readonly SivitCareApiFixture _api;

    public CareTests(SivitCareApiFixture api) => _api = api;

    [Fact]
    public async Task Glasgow_coma_scale_records_of_a_stay_are_kept_latest_first()
    {
        // A fresh stay keeps the latest and all queries free of records from other tests.
        var stay = await ScoreData.NewStayAsync();
        using var client = _api.NewClient(withToken: true);
        // Builds a request body at the given hour of today. Verbal is derived so that eyes 3 plus
        // motor 5 plus verbal add up to the total: a total of 12 gives verbal 4, and 10 gives
        // verbal 2.
        object Gcs(int hour, int glasgow) => new
        {
            preRegisterId = stay.PreRegisterId, protocolNo = stay.ProtocolNo, eyes = 3, motor = 5, verbal = glasgow - 8, glasgow,
            date = DateTime.Today.AddHours(hour)
        };

        // The first record is at 08:00 with a total of 12; only its id is kept.
        int first = (await (await client.PostAsJsonAsync("api/v1/glasgowcomascale", Gcs(8, 12), ScoreData.Json)).ReadJsonAsync()).GetProperty("id").GetInt32();
        int second = (await (await client.PostAsJsonAsync("api/v1/glasgowcomascale", Gcs(9, 10), ScoreData.Json)).ReadJsonAsync()).GetProperty("id").GetInt32();
        // Moves the second record to 10:00 with a total of 11, which makes it later than the
        // first. The latest query must then return it with the updated total.
        await (await client.PutAsJsonAsync($"api/v1/glasgowcomascale/{second}", Gcs(10, 11), ScoreData.Json)).ReadJsonAsync();
        var latest = await (await client.GetAsync($"api/v1/glasgowcomascale/latest/{stay.ProtocolNo}")).ReadJsonAsync();
        // The first record is deleted only after latest has been read, so the all list below
        // should hold just the second one.
        await (await client.DeleteAsync($"api/v1/glasgowcomascale/{first}")).ReadJsonAsync();
        var all = await (await client.GetAsync($"api/v1/glasgowcomascale/all/{stay.ProtocolNo}")).ReadJsonAsync();
        // The preRegisterId is valid but the protocol number is one past the stay's, so the pair
        // does not match any stay. The test expects 404.
        var wrongStay = await client.PostAsJsonAsync("api/v1/glasgowcomascale", new { preRegisterId = stay.PreRegisterId, protocolNo = stay.ProtocolNo + 1 }, ScoreData.Json);

        Assert.Equal((second, 11), (latest.GetProperty("id").GetInt32(), latest.GetProperty("glasgow").GetInt32()));
        Assert.Equal(new[] { second }, all.EnumerateArray().Select(g => g.GetProperty("id").GetInt32()));
        Assert.Equal(HttpStatusCode.NotFound, wrongStay.StatusCode);
    }

    [Fact]
    public async Task State_of_consciousness_records_are_kept_and_deleted_softly()
    {
        var stay = await ScoreData.NewStayAsync();
        using var client = _api.NewClient(withToken: true);
        // Builds a body with the given type at the given hour of today; the description is a fixed
        // text.
        object State(int type, int hour) => new { protocolNo = stay.ProtocolNo, type, description = "gözlem", date = DateTime.Today.AddHours(hour) };

        // The whole answer is kept, because the test checks its user field and its id.
        var first = await (await client.PostAsJsonAsync("api/v1/stateofconsciousness", State(1, 8), ScoreData.Json)).ReadJsonAsync();
        int second = (await (await client.PostAsJsonAsync("api/v1/stateofconsciousness", State(2, 9), ScoreData.Json)).ReadJsonAsync()).GetProperty("id").GetInt32();
        var latest = await (await client.GetAsync($"api/v1/stateofconsciousness/latest/{stay.ProtocolNo}")).ReadJsonAsync();
        // The later record is deleted after latest has been read, which leaves only the first one
        // in the all list.
        await (await client.DeleteAsync($"api/v1/stateofconsciousness/{second}")).ReadJsonAsync();
        var all = await (await client.GetAsync($"api/v1/stateofconsciousness/all/{stay.ProtocolNo}")).ReadJsonAsync();
        // int.MaxValue is used as a protocol number that no stay has.
        var unknown = await client.PostAsJsonAsync("api/v1/stateofconsciousness", new { protocolNo = int.MaxValue, type = 1 }, ScoreData.Json);

        // The user is not sent in the request, so the name comes from the user behind the client's
        // token.
        Assert.Equal("Demo Kullanıcı", first.GetProperty("user").GetString());
        Assert.Equal((second, 2), (latest.GetProperty("id").GetInt32(), latest.GetProperty("type").GetInt32()));
        Assert.Equal(new[] { first.GetProperty("id").GetInt32() }, all.EnumerateArray().Select(s => s.GetProperty("id").GetInt32()));
        Assert.Equal(HttpStatusCode.NotFound, unknown.StatusCode);
        // A second delete of the same id answers 404, so a softly deleted record counts as missing
        // to the API.
        Assert.Equal(HttpStatusCode.NotFound, (await client.DeleteAsync($"api/v1/stateofconsciousness/{second}")).StatusCode);
        // A fresh context reads the database directly. The deleted row still exists and is only
        // flagged with Deleted = 1.
        await using var context = SivitCareApiFixture.NewContext();
        Assert.Equal(1, context.IcStateOfConsciousness.Single(s => s.Id == second).Deleted);
    }

    [Fact]
    public async Task A_care_level_chosen_for_a_stay_is_listed_and_sets_its_follow_up_degree()
    {
        var stay = await ScoreData.NewStayAsync();
        // Seeds a follow-up row with degree 1, so the test can see that choosing a care level
        // overwrites it.
        await using (var context = SivitCareApiFixture.NewContext())
        {
            context.IcFollowUp.Add(new IcFollowUp { OnkayitId = stay.PreRegisterId, Derece = 1 });
            await context.SaveChangesAsync();
        }
        using var client = _api.NewClient(withToken: true);
        // Before any level is chosen, the check endpoint answers a bare JSON false.
        Assert.False(JsonSerializer.Deserialize<bool>(await client.GetStringAsync($"api/v1/carelevel/check/{stay.PreRegisterId}")));

        await (await client.PostAsJsonAsync("api/v1/carelevel", new { level = 3, preRegisterId = stay.PreRegisterId }, ScoreData.Json)).ReadJsonAsync();

        var levels = await (await client.GetAsync($"api/v1/carelevel/all/{stay.PreRegisterId}")).ReadJsonAsync();
        // Single also proves that exactly one level was stored; the user again comes from the
        // token.
        Assert.Equal((3, "Demo Kullanıcı"), (levels.EnumerateArray().Single().GetProperty("level").GetInt32(), levels[0].GetProperty("user").GetString()));
        Assert.True(JsonSerializer.Deserialize<bool>(await client.GetStringAsync($"api/v1/carelevel/check/{stay.PreRegisterId}")));
        await using (var context = SivitCareApiFixture.NewContext())
            Assert.Equal(3, context.IcFollowUp.Single(f => f.OnkayitId == stay.PreRegisterId).Derece);
    }

    /// <summary>
    /// Each row breaks exactly one of the two conditions, and both must answer 400.
    /// </summary>
    [Theory]
    [InlineData(4, true)]   // the level is 1 to 3
    [InlineData(2, false)]  // the stay does not exist
    public async Task A_care_level_needs_a_level_and_a_stay(int level, bool knownStay)
    {
        var stay = await ScoreData.NewStayAsync();
        using var client = _api.NewClient(withToken: true);

        // When knownStay is false, int.MaxValue stands for a preRegisterId that belongs to no
        // stay.
        var response = await client.PostAsJsonAsync("api/v1/carelevel", new { level, preRegisterId = knownStay ? stay.PreRegisterId : int.MaxValue }, ScoreData.Json);

        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
    }

    [Theory] // the expert-system rules: Three, Two1, One2; none holds for the last answers
    [InlineData("carelevel/proposal", "NecessitatesPain:true Diabetes:true", 3)]
    [InlineData("carelevelproposal", "NecessitatesPain:false Necessitates:true VisionDisorder:false MobilityLimitation:true", 2)]
    [InlineData("carelevel/proposal", "NecessitatesPain:false Necessitates:true VisionDisorder:false MobilityLimitation:false", 1)]
    [InlineData("carelevel/proposal", "SpeechDisorders:false", 0)]
    public async Task The_care_level_proposal_is_what_the_rules_infer_from_the_answers(string path, string answers, int level)
    {
        var stay = await ScoreData.NewStayAsync();
        using var client = _api.NewClient(withToken: true);
        // Turns "Code:answer" pairs into answer items numbered from 1 in their order. Every code
        // must be a CareLevelRuleType name, or Enum.Parse throws. For example,
        // "NecessitatesPain:true Diabetes:true" gives ids 1 and 2 with the answers "true" and
        // "true".
        var list = answers.Split(' ').Select((a, i) => new { id = i + 1, code = Enum.Parse<CareLevelRuleType>(a.Split(':')[0]), answer = a.Split(':')[1] }).ToList();

        // The second data row posts to carelevelproposal rather than carelevel/proposal, so both
        // paths are expected to reach the same action.
        var response = await client.PostAsJsonAsync("api/v1/" + path, new { preRegisterId = stay.PreRegisterId, answers = list }, ScoreData.Json);

        await using var context = SivitCareApiFixture.NewContext();
        // Reads the proposals stored for this stay.
        var stored = context.YbBasamakOneri.Where(o => o.OnkayitId == stay.PreRegisterId).ToList();
        // Level 0 marks answers that no rule matches: the request must fail and nothing may be
        // stored.
        if (level == 0)
        {
            Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
            Assert.Empty(stored);
            return;
        }
        // On success the body is just the proposed level as a number.
        Assert.Equal(level, (await response.ReadJsonAsync()).GetInt32());
        Assert.Equal(level, stored.Single().OnerilenBasamak);
        // One detail row is stored for each answer sent, linked to the proposal by its id.
        Assert.Equal(list.Count, context.YbBasamakOneriDetay.Count(d => d.BasamakOneriId == stored[0].Id));
    }

    [Fact]
    public async Task A_users_favorites_are_kept_per_user_without_duplicates()
    {
        // A new user gets an empty favorites list, so the list assertions below see only this
        // test's favorites.
        var (_, token) = await ScoreData.NewUserAsync();
        using var client = _api.WithToken(token);

        // The service favorite gets order 2 and the shortcut "H"; the package below gets order 1.
        int service = (await (await client.PostAsJsonAsync("api/v1/favorite", new { refType = FavoriteRefType.Service, refId = 501, order = 2, shortcutName = "H" }, ScoreData.Json)).ReadJsonAsync()).GetProperty("id").GetInt32();
        int package = (await (await client.PostAsJsonAsync("api/v1/favorite", new { refType = FavoriteRefType.Package, refId = 77, order = 1 }, ScoreData.Json)).ReadJsonAsync()).GetProperty("id").GetInt32();
        // A second favorite with the same type and reference is expected to answer 409.
        var duplicate = await client.PostAsJsonAsync("api/v1/favorite", new { refType = FavoriteRefType.Service, refId = 501 }, ScoreData.Json);
        // A reference id of 0 is rejected with 400.
        var noRef = await client.PostAsJsonAsync("api/v1/favorite", new { refType = FavoriteRefType.Service, refId = 0 }, ScoreData.Json);
        var all = await (await client.GetAsync("api/v1/favorite")).ReadJsonAsync();
        // The type query filters the list to package favorites.
        var packages = await (await client.GetAsync("api/v1/favorite?type=Package")).ReadJsonAsync();
        // The update sends no order; the test checks only that the shortcut name changes.
        await (await client.PutAsJsonAsync($"api/v1/favorite/{service}", new { refType = FavoriteRefType.Service, refId = 501, shortcutName = "Hemogram" }, ScoreData.Json)).ReadJsonAsync();
        await (await client.DeleteAsync($"api/v1/favorite/{package}")).ReadJsonAsync();
        var after = await (await client.GetAsync("api/v1/favorite")).ReadJsonAsync();

        Assert.Equal((HttpStatusCode.Conflict, HttpStatusCode.BadRequest), (duplicate.StatusCode, noRef.StatusCode));
        // The package comes first although it was created second, which is consistent with its
        // lower order value.
        Assert.Equal(new[] { package, service }, all.EnumerateArray().Select(f => f.GetProperty("id").GetInt32()));
        Assert.Equal(new[] { package }, packages.EnumerateArray().Select(f => f.GetProperty("id").GetInt32()));
        // After the package is deleted, only the service favorite remains, carrying the new
        // shortcut name.
        Assert.Equal("Hemogram", after.EnumerateArray().Single().GetProperty("shortcutName").GetString());
        using var demo = _api.NewClient(withToken: true);
        // The demo user's list must not contain this user's favorite. The check looks for the id
        // text followed by a comma in the raw JSON.
        Assert.DoesNotContain($"\"id\":{service},", await (await demo.GetAsync("api/v1/favorite")).Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task Firebase_pairings_are_kept_per_user_name_and_topics_follow_the_users_units()
    {
        var (userId, _) = await ScoreData.NewUserAsync();
        var stay = await ScoreData.NewStayAsync();
        await using (var context = SivitCareApiFixture.NewContext())
        {
            // Gives the new user rights on the stay's unit, which is what should produce a topic
            // for that unit below.
            context.ServisYetki.Add(new ServisYetki { Kullanici = userId, ServisAlt = stay.UnitId, ServisSira = 1, Servis = "T" });
            await context.SaveChangesAsync();
        }
        // Pairings and topics are looked up by name, so this must be the name of the user created
        // above.
        string user = "u" + userId;
        using var client = _api.NewClient(withToken: true);

        // Creates the pairing with token t1; the upsert below replaces it with t2.
        Assert.Equal(HttpStatusCode.OK, (await client.PostAsJsonAsync("api/v1/firebase/CreateFcmPairing", new { userName = user, fcmToken = "t1" })).StatusCode);
        Assert.Equal(HttpStatusCode.OK, (await client.PutAsJsonAsync("api/v1/firebase/UpdateOrCreateFcmPairing", new { userName = user, fcmToken = "t2" })).StatusCode);
        var pairing = await (await client.GetAsync($"api/v1/firebase/GetFcmPairingByUserName/{user}")).ReadJsonAsync();
        var topics = await (await client.GetAsync($"api/v1/firebase/GetAllTopicsByUserName/{user}")).ReadJsonAsync();
        Assert.Equal(HttpStatusCode.OK, (await client.DeleteAsync($"api/v1/firebase/RemoveFcmPairing/{user}")).StatusCode);

        Assert.Equal("t2", pairing.GetProperty("fcmToken").GetString());
        // Exactly one topic may start with the unit id followed by an underscore.
        Assert.Single(topics.GetProperty("topics").EnumerateArray(), t => t.GetString()!.StartsWith(stay.UnitId + "_"));
        // Once the pairing is removed, removing it again answers 404.
        Assert.Equal(HttpStatusCode.NotFound, (await client.DeleteAsync($"api/v1/firebase/RemoveFcmPairing/{user}")).StatusCode);
        // A plain update also answers 404 here, unlike the upsert above, which would create the
        // pairing.
        Assert.Equal(HttpStatusCode.NotFound, (await client.PutAsJsonAsync("api/v1/firebase/UpdateFcmPairing", new { userName = user, fcmToken = "t3" })).StatusCode);
    }
}
