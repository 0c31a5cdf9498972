/*
 * Checks the rules around score records: who may edit or delete a score and for how long, what a
 * missing score answers, what a new score must carry, and what a view-only user may reach.
 * AddScoreAsync inserts scores that must look old or foreign straight into the database, bypassing
 * the API's rules. The requests then go through the API with the demo user's token.
 */
using System.Net;
using System.Net.Http.Json;
using Lanronix.SivitCare.Ef.Entities;
using Lanronix.SivitCare.Ef.Entities.Enums;
using Xunit;

namespace Backend.Tests.SivitCare.Scores;

/// <summary>The rules the score jobs rest on: CrudSvc's owner and 48-hour rules, not-found, validation, [AuthorizePerm].</summary>
[Collection("SivitCareApi")]
public class ScoreRulesTests
{
    private readonly SivitCareApiFixture _api;

    public ScoreRulesTests(SivitCareApiFixture api) => _api = api;

    /// <summary>
    /// Request body with a fixed score of 60 and the Egfr type by default. The in and out data are
    /// passed as JSON text.
    /// </summary>
    private static object Req(Stay stay, DateTime date, string inData = "{}", string outData = "{}", int type = (int)ScoreType.Egfr) =>
        new { preRegisterId = stay.PreRegisterId, scoreType = type, score = 60, date, inData, outData };

    /// <summary>
    /// Writes the owner and the date directly, so a score can be dated 49 hours back or belong to
    /// another user id.
    /// </summary>
    private static async Task<int> AddScoreAsync(Stay stay, int userId, DateTime date)
    {
        await using var context = SivitCareApiFixture.NewContext();
        var score = new Score
        {
            OnkayitId = stay.PreRegisterId, ProtokolNo = stay.ProtocolNo, YatPol = "Y", Tur = ScoreType.Egfr, Skor = 60,
            InData = "{}"u8.ToArray(), OutData = "{}"u8.ToArray(), TransactionDate = date, TransactionByUser = userId
        };
        context.Score.Add(score);
        await context.SaveChangesAsync();
        return score.Id;
    }

    [Theory]
    [InlineData(false, "EditingTimeHasExpired")]   // the user's own score, 49 hours old
    [InlineData(true, "UnauthorizedTransaction")]  // another user's score, an hour old
    public async Task A_score_is_edited_or_deleted_only_by_its_user_within_48_hours(bool otherUser, string problem)
    {
        var stay = await ScoreData.NewStayAsync();
        // The own score is dated 49 hours back, past the 48-hour limit. The other user's score
        // (UserId + 1) is an hour old, so only ownership can fail.
        int id = await AddScoreAsync(stay, otherUser ? _api.UserId + 1 : _api.UserId, DateTime.Now.AddHours(otherUser ? -1 : -49));
        using var client = _api.NewClient(withToken: true);

        var edit = await client.PutAsJsonAsync($"api/v1/score/{id}", Req(stay, DateTime.Now), ScoreData.Json);
        var delete = await client.DeleteAsync($"api/v1/score/{id}");

        foreach (var response in new[] { edit, delete })
        {
            // Edit and delete must both answer 422 with the same problem key.
            Assert.Equal(HttpStatusCode.UnprocessableEntity, response.StatusCode);
            Assert.Contains(problem, await response.Content.ReadAsStringAsync());
        }
    }

    [Fact]
    public async Task A_missing_score_is_not_found_for_edit_and_delete_and_empty_for_get()
    {
        var stay = await ScoreData.NewStayAsync();
        using var client = _api.NewClient(withToken: true);

        // 2147483647 is int.MaxValue. Edit and delete of it must answer 404, while reading it by
        // id answers 204 with no body.
        Assert.Equal(HttpStatusCode.NotFound, (await client.PutAsJsonAsync("api/v1/score/2147483647", Req(stay, DateTime.Now), ScoreData.Json)).StatusCode);
        Assert.Equal(HttpStatusCode.NotFound, (await client.DeleteAsync("api/v1/score/2147483647")).StatusCode);
        Assert.Equal(HttpStatusCode.NoContent, (await client.GetAsync("api/v1/score/2147483647")).StatusCode);
        // A new stay has no Apache score yet, so its latest score is also empty.
        Assert.Equal(HttpStatusCode.NoContent, (await client.GetAsync($"api/v1/score/latest/{stay.PreRegisterId}/Apache")).StatusCode);
    }

    /// <summary>
    /// Empty in or out data fails MustHaveAValue, the text null names InData, and type 55 names
    /// ScoreType. Only a substring of the body is checked.
    /// </summary>
    [Theory]
    [InlineData("", "{}", 7, "MustHaveAValue")]
    [InlineData("{}", "", 7, "MustHaveAValue")]
    [InlineData("null", "{}", 7, "InData")]
    [InlineData("{}", "{}", 55, "ScoreType")]
    public async Task A_score_needs_its_input_output_and_a_known_type(string inData, string outData, int type, string problem)
    {
        var stay = await ScoreData.NewStayAsync();
        using var client = _api.NewClient(withToken: true);

        var response = await client.PostAsJsonAsync("api/v1/score", Req(stay, DateTime.Now, inData, outData, type), ScoreData.Json);

        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        Assert.Contains(problem, await response.Content.ReadAsStringAsync());
    }

    [Theory] // a user given permissions holds only those ([AuthorizePerm])
    [InlineData("GET", "api/v1/score/latest/1", HttpStatusCode.NoContent)]
    [InlineData("POST", "api/v1/score", HttpStatusCode.Forbidden)]
    [InlineData("DELETE", "api/v1/score/2147483647", HttpStatusCode.Forbidden)]
    [InlineData("GET", "api/v1/jobassign/all", HttpStatusCode.Forbidden)]
    public async Task A_user_with_the_score_view_permission_only_may_read_scores(string method, string path, HttpStatusCode expected)
    {
        // The user holds only score:view. Holding any permission means every action not granted is
        // refused.
        var (_, token) = await ScoreData.NewUserAsync(false, "permissions.score:view");
        using var client = _api.WithToken(token);
        var stay = await ScoreData.NewStayAsync();

        // A body is sent only on POST. The DELETE of an unknown id answers 403 and not 404, so the
        // permission is checked before the record is looked up.
        var response = await client.SendAsync(new HttpRequestMessage(new HttpMethod(method), path)
        {
            Content = method == "POST" ? JsonContent.Create(Req(stay, DateTime.Now), options: ScoreData.Json) : null
        });

        Assert.Equal(expected, response.StatusCode);
    }
}
