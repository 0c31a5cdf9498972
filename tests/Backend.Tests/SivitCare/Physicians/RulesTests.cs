/*
 * Checks the physician endpoints' shared rules against the running API over HTTP: per-user
 * permissions, request validators, not-found answers and the health reports. Each test makes its
 * own clients through the shared fixture. The permission test builds its own admin, user and stay
 * through the PhysicianData helpers, so tests do not depend on each other's rows. The validation
 * and not-found cases are table-driven theories that send raw JSON, so a field can be left out or
 * can carry an id that no row has.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using Xunit;
using static Backend.Tests.SivitCare.Physicians.PhysicianData;

namespace Backend.Tests.SivitCare.Physicians;

/// <summary>
/// Module permissions (UserPermission, PERMISSION_TYPES, [AuthorizePerm]), validators, not-found answers and the
/// health-check UI of the running program.
/// </summary>
[Collection("SivitCareApi")]
public class RulesTests
{
    private readonly SivitCareApiFixture _api;

    public RulesTests(SivitCareApiFixture api) => _api = api;

    [Fact]
    public async Task Granted_permissions_decide_what_a_user_may_do_once_he_has_any()
    {
        var (_, adminToken) = await NewUserAsync(admin: true);
        var (userId, userToken) = await NewUserAsync();
        var (_, stay) = await NewStayAsync();
        using var admin = _api.ClientWith(adminToken);
        using var user = _api.ClientWith(userToken);
        // The permission id is looked up by its key instead of being fixed, because type ids come
        // from seeding in the shared database.
        var types = await (await admin.GetAsync("api/v1/userpermission/types")).JsonAsync();
        int view = types.EnumerateArray().Single(p => p.GetProperty("permissionKey").GetString() == "permissions.doctornote:view").GetProperty("id").GetInt32();
        // A local function, so each post sends a fresh body for the same stay.
        object Note() => new { preRegisterId = stay, note = "Vizit" };

        // No permission at all: every [AuthorizePerm] action is open.
        Assert.Equal(HttpStatusCode.OK, (await user.PostAsJsonAsync("api/v1/doctornote", Note())).StatusCode);
        // Granting view makes the user's permission set non-empty, so from here on only granted
        // actions pass.
        Assert.Equal(HttpStatusCode.OK, (await admin.PostAsJsonAsync("api/v1/userpermission", new { userId, permissionId = view })).StatusCode);
        // The same grant a second time must be refused with 409 and not stored twice.
        Assert.Equal(HttpStatusCode.Conflict, (await admin.PostAsJsonAsync("api/v1/userpermission", new { userId, permissionId = view })).StatusCode);
        // The grant list, the read and the write are all taken while only view is held. Every
        // assert waits until the end.
        var granted = await (await admin.GetAsync($"api/v1/userpermission/{userId}")).JsonAsync();
        var read = await user.GetAsync($"api/v1/doctornote/all/{stay}");
        var write = await user.PostAsJsonAsync("api/v1/doctornote", Note());
        // Deleting the only grant leaves the user with none, which opens every action again, so
        // the later write is expected to succeed.
        Assert.Equal(HttpStatusCode.OK, (await admin.DeleteAsync($"api/v1/userpermission/{userId}/{view}")).StatusCode);
        var writeAfterRemoval = await user.PostAsJsonAsync("api/v1/doctornote", Note());

        // Exactly one grant, shown by its key in value, proves that the refused duplicate added
        // nothing.
        Assert.Equal(new[] { "permissions.doctornote:view" }, granted.EnumerateArray().Select(p => p.GetProperty("value").GetString()));
        Assert.Equal(HttpStatusCode.OK, read.StatusCode);
        // The write is forbidden because the user now holds a permission set without one for this
        // action.
        Assert.Equal(HttpStatusCode.Forbidden, write.StatusCode);
        Assert.Equal(HttpStatusCode.OK, writeAfterRemoval.StatusCode);
    }

    [Fact]
    public async Task Permission_types_are_seeded_from_the_actions_and_listed_to_administrators_only()
    {
        // The fixture's token belongs to the demo user, who is not made an administrator here, so
        // listing the types must be refused.
        using var user = _api.NewClient(withToken: true);

        var response = await user.GetAsync("api/v1/userpermission/types");

        Assert.Equal(HttpStatusCode.Forbidden, response.StatusCode);
        await using var context = SivitCareApiFixture.NewContext();
        // The keys are read from the database directly, so this check does not depend on the
        // refused endpoint.
        var keys = await context.PermissionType.Where(p => p.ModuleCode == 1001145).Select(p => p.PermissionKey).ToListAsync();
        // Twenty keys are required: five resources times view, create, edit and delete. Other keys
        // in the module are allowed.
        foreach (string perm in new[] { "doctornote", "epicrisis", "epicrisistemplate", "progresstemplate", "consultation" })
            foreach (string crud in new[] { "view", "create", "edit", "delete" })
                Assert.Contains($"permissions.{perm}:{crud}", keys);
    }

    /// <summary>
    /// Each case names the exact fields that the errors object of the 400 answer must hold. The
    /// epicrisis case names missing History and Complaint next to the DoctorId and PreRegisterId of
    /// 999999999. In the consultation case only End is named, so that start passes.
    /// </summary>
    [Theory]
    [InlineData("POST", "api/v1/epicrisis", """{"preRegisterId":999999999,"doctorId":999999999}""", "History,Complaint,DoctorId,PreRegisterId")]
    [InlineData("GET", "api/v1/epicrisis/all?patientId=999999999", null, "PatientId")]
    [InlineData("POST", "api/v1/dss/approval", """{"preRegisterId":999999999,"packageDetailId":999999999,"value":true}""", "PreRegisterId,PackageDetailId")]
    [InlineData("POST", "api/v1/userpermission", """{"userId":999999999,"permissionId":999999999}""", "UserId,PermissionId")]
    [InlineData("POST", "api/v1/consultation/all", """{"preRegisterId":1,"start":"2020-01-01","end":"2999-01-01"}""", "End")]
    public async Task Validators_refuse_the_request_naming_the_fields(string method, string path, string body, string fields)
    {
        using var client = _api.NewClient(withToken: true);
        // An HttpRequestMessage lets one theory send any verb. A body is attached only when the
        // case gives one, so the GET cases carry none.
        var request = new HttpRequestMessage(new HttpMethod(method), path);
        if (body != null)
            request.Content = new StringContent(body, Encoding.UTF8, "application/json");

        var response = await client.SendAsync(request);

        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        var errors = (await response.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("errors");
        // Both name lists are sorted, so their order does not matter, but any extra or missing
        // field fails the case.
        Assert.Equal(fields.Split(',').OrderBy(f => f), errors.EnumerateObject().Select(e => e.Name).OrderBy(f => f));
    }

    /// <summary>
    /// The problem title tells the two rules apart. A two-character key fails MinCharacters. An
    /// empty key, or a diagnosis list with neither patient nor stay, fails MustHaveAValue.
    /// </summary>
    [Theory]
    [InlineData("api/v1/physician/search?key=ab", "MinCharacters")]
    [InlineData("api/v1/personnel/search?key=ab", "MinCharacters")]
    [InlineData("api/v1/constants/icd?key=ab", "MinCharacters")]
    [InlineData("api/v1/constants/services?key=&type=1", "MustHaveAValue")]
    [InlineData("api/v1/patientdiagnosis/all", "MustHaveAValue")]
    public async Task Searches_need_a_key_of_three_characters_and_diagnoses_a_patient_or_stay(string path, string title)
    {
        using var client = _api.NewClient(withToken: true);

        var response = await client.GetAsync(path);

        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        Assert.Equal(title, (await response.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("title").GetString());
    }

    /// <summary>
    /// Each case points at an id of 999999999, and every case must answer 404. For the doctor-note
    /// PUT the missing record is the one in the path, since the body's preRegisterId is 1.
    /// </summary>
    [Theory]
    [InlineData("POST", "api/v1/doctornote", """{"preRegisterId":999999999,"note":"x"}""")]
    [InlineData("PUT", "api/v1/doctornote/999999999", """{"preRegisterId":1,"note":"x"}""")]
    [InlineData("DELETE", "api/v1/consultation/999999999", null)]
    [InlineData("DELETE", "api/v1/progresstemplate/delete/999999999", null)]
    [InlineData("PUT", "api/v1/epicrisistemplate/update", """{"id":999999999,"templateName":"x"}""")]
    [InlineData("PUT", "api/v1/patientdiagnosis/approve/999999999/true", null)]
    [InlineData("DELETE", "api/v1/userpermission/999999999/1", null)]
    [InlineData("GET", "api/v1/userpermission/999999999", null)]
    public async Task Unknown_records_answer_404(string method, string path, string body)
    {
        using var client = _api.NewClient(withToken: true);
        var request = new HttpRequestMessage(new HttpMethod(method), path);
        if (body != null)
            request.Content = new StringContent(body, Encoding.UTF8, "application/json");

        var response = await client.SendAsync(request);

        Assert.Equal(HttpStatusCode.NotFound, response.StatusCode);
    }

    [Fact]
    public async Task The_health_check_ui_reports_both_check_endpoints_and_the_C4_server_is_healthy()
    {
        using var client = _api.NewClient(withToken: false);

        // hc-ui is read without a token, and the names of its check endpoints are compared in
        // order.
        var ui = await (await client.GetAsync("hc-ui")).JsonAsync();
        // Only the body of hc is read and its status code is not asserted, so the test fails on an
        // entry's status and not on the HTTP code.
        var hc = await client.GetAsync("hc");
        var entries = (await hc.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("entries");

        Assert.Equal(new[] { "SivitCare health checks", "System health checks" },
            ui.GetProperty("healthChecks").EnumerateArray().Select(h => h.GetProperty("entry").GetProperty("name").GetString()));
        Assert.Equal("Healthy", entries.GetProperty("c4servis").GetProperty("status").GetString());
        Assert.Equal("Healthy", entries.GetProperty("database").GetProperty("status").GetString());
    }
}
