/*
 * Exercises job rules and the jobs assigned from them. An administrator creates, edits, reads and
 * deletes rules through the API, using bodies built by Rule. The assignment test writes its rule
 * and assignment straight to the database, then lists and applies the job over HTTP. Stays and
 * users come from ScoreData, so each test works in its own unit.
 */
using System.Net;
using System.Net.Http.Json;
using Lanronix.SivitCare.Ef.Entities;
using Xunit;
using static Lanronix.SivitCare.Ef.Entities.Enums.IcJob;

namespace Backend.Tests.SivitCare.Scores;

/// <summary>JobRule (admin only) and JobAssign: the rules that create nurse jobs and the jobs they assigned.</summary>
[Collection("SivitCareApi")]
public class JobTests
{
    private readonly SivitCareApiFixture _api;

    public JobTests(SivitCareApiFixture api) => _api = api;

    /// <summary>
    /// Builds a rule body fixed to a Sofa job triggered by Apache and assigned to nurses. Only the
    /// unit, the description and the end-time pair vary, and the end time defaults to two days.
    /// </summary>
    private static object Rule(int? branchId, string description, int? endValue = 2, TimeType? endUnit = TimeType.Day) => new
    {
        branchId, jobType = JobType.Sofa, triggerTimeType = TriggerTimeType.Apache, expression = "data.ApacheScore > 20", description,
        endTimeValue = endValue, endTimeValueType = endUnit, assignType = JobAssignType.Nurses
    };

    [Fact]
    public async Task An_admin_keeps_job_rules_of_a_unit()
    {
        var stay = await ScoreData.NewStayAsync();
        var (_, token) = await ScoreData.NewUserAsync(admin: true);
        using var admin = _api.WithToken(token);

        var created = await (await admin.PostAsJsonAsync("api/v1/jobrule", Rule(stay.UnitId, "sofa"), ScoreData.Json)).ReadJsonAsync();
        int id = created.GetProperty("id").GetInt32();
        var edited = await (await admin.PutAsJsonAsync($"api/v1/jobrule/{id}", Rule(stay.UnitId, "sofa 2"), ScoreData.Json)).ReadJsonAsync();
        var read = await (await admin.GetAsync($"api/v1/jobrule/{id}")).ReadJsonAsync();

        // The unit's name (the old code answered a fixed test text).
        await using (var context = SivitCareApiFixture.NewContext())
            Assert.Equal(context.ServisAlt.Single(s => s.Id == stay.UnitId).ServisAdi, created.GetProperty("branchName").GetString());
        Assert.Equal(("sofa 2", "sofa 2"), (edited.GetProperty("description").GetString(), read.GetProperty("description").GetString()));
        // The list is searched as raw text. The comma after the id keeps id 12 from matching a row
        // whose id is 123.
        Assert.Contains($"\"id\":{id},", await (await admin.GetAsync("api/v1/jobrule")).Content.ReadAsStringAsync());

        Assert.Equal(HttpStatusCode.OK, (await admin.DeleteAsync($"api/v1/jobrule/{id}")).StatusCode);
        // After the delete, the same text must be gone from the list.
        Assert.DoesNotContain($"\"id\":{id},", await (await admin.GetAsync("api/v1/jobrule")).Content.ReadAsStringAsync());
    }

    [Theory]
    [InlineData(true, 2, TimeType.Day, HttpStatusCode.Forbidden)]  // not an admin
    [InlineData(false, 2, null, HttpStatusCode.BadRequest)]        // an end value needs its unit
    [InlineData(false, null, null, HttpStatusCode.BadRequest)]     // a unit that does not exist
    public async Task Job_rules_need_an_admin_and_a_valid_rule(bool asDemo, int? endValue, TimeType? endUnit, HttpStatusCode expected)
    {
        var stay = await ScoreData.NewStayAsync();
        // asDemo uses the fixture's demo token, which belongs to a non-admin, so even a valid rule
        // is forbidden. Otherwise a fresh admin is made.
        using var client = asDemo ? _api.NewClient(withToken: true) : _api.WithToken((await ScoreData.NewUserAsync(admin: true)).Token);

        // A null end value also swaps the unit for int.MaxValue. The third case therefore sends an
        // unknown unit with no end time, while the second keeps a real unit and sends a value
        // without its time unit.
        var response = await client.PostAsJsonAsync("api/v1/jobrule", Rule(endValue == null ? int.MaxValue : stay.UnitId, "x", endValue, endUnit), ScoreData.Json);

        Assert.Equal(expected, response.StatusCode);
    }

    [Fact]
    public async Task The_jobs_assigned_in_a_unit_are_listed_and_applied_once()
    {
        var stay = await ScoreData.NewStayAsync();
        int assignId;
        await using (var context = SivitCareApiFixture.NewContext())
        {
            // The rule is saved first so that its generated Id can become the assignment's JobId.
            var rule = new IcJobRules
            {
                BranchId = stay.UnitId, JobType = JobType.Gks, TriggerTimeType = TriggerTimeType.Gks, Description = "gks", AssignType = JobAssignType.All,
                InstitutionId = 1, Active = 1
            };
            context.IcJobRules.Add(rule);
            await context.SaveChangesAsync();
            var assign = new IcJobAssign
            {
                JobId = rule.Id, VisitId = stay.PreRegisterId, Description = "gks bak", RecordDate = DateTime.Now, StartDate = DateTime.Today.AddHours(8),
                AssignType = JobAssignType.All
            };
            context.IcJobAssign.Add(assign);
            await context.SaveChangesAsync();
            assignId = assign.Id;
        }
        using var client = _api.NewClient(withToken: true);

        // The list is read before the apply, so it shows the job as created.
        var list = await (await client.GetAsync($"api/v1/jobassign/all?departmentId={stay.UnitId}")).ReadJsonAsync();
        // Applying stamps an apply time. A second apply of the same id and an apply of
        // int.MaxValue must both answer 400, and their message keys tell them apart.
        var applied = await (await client.PutAsJsonAsync("api/v1/jobassign/apply", new { jobAssignId = assignId })).ReadJsonAsync();
        var again = await client.PutAsJsonAsync("api/v1/jobassign/apply", new { jobAssignId = assignId });
        var unknown = await client.PutAsJsonAsync("api/v1/jobassign/apply", new { jobAssignId = int.MaxValue });

        var job = list.EnumerateArray().Single(j => j.GetProperty("id").GetInt32() == assignId);
        // fullName is the patient name plus the surname Test that ScoreData gives every stay.
        // jobType is compared as the enum's number.
        Assert.Equal(("gks bak", stay.PatientName + " Test", (int)JobType.Gks), (job.GetProperty("description").GetString(), job.GetProperty("fullName").GetString(), job.GetProperty("jobType").GetInt32()));
        // Five minutes of slack covers the run time and any clock difference between the apply and
        // this check.
        Assert.True(applied.GetProperty("applyTime").GetDateTime() > DateTime.Now.AddMinutes(-5));
        Assert.Equal((HttpStatusCode.BadRequest, HttpStatusCode.BadRequest), (again.StatusCode, unknown.StatusCode));
        Assert.Contains("HasBeenAppliedBefore", await again.Content.ReadAsStringAsync());
        Assert.Contains("NotFoundDatabase", await unknown.Content.ReadAsStringAsync());
    }
}
