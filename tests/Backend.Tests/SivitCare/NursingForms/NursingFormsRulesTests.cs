/*
 * Drives the nursing-form endpoints over HTTP to show what the API refuses. Most tests create a
 * fresh stay, post a form through the API, then edit the stored row straight in the database with
 * ChangeAsync to age it or hand it to another user, and check that the API then rejects the
 * change. Other theories post bad bodies, ask for ids that do not exist, or sign in as a new user
 * with or without one granted permission. Every test gets the same SivitCareApiFixture through the
 * "SivitCareApi" collection, and each one makes its own stay so that no rows are shared between
 * cases.
 */
using System.Net;
using Backend.Tests.Hbys;
using Lanronix.SivitCare.Ef.Entities;
using Lanronix.SivitCare.Ef.Entities.Interface;
using Microsoft.EntityFrameworkCore;
using Xunit;
using static Backend.Tests.SivitCare.NursingForms.NursingFormsApi;

namespace Backend.Tests.SivitCare.NursingForms;

/// <summary>
/// The rules the nursing forms rest on: CrudSvc's 48-hour and other-user rules, the validators, the
/// [AuthorizePerm] permissions and the not-found answers.
/// </summary>
[Collection("SivitCareApi")]
public class NursingFormsRulesTests
{
    private readonly SivitCareApiFixture _api;

    public NursingFormsRulesTests(SivitCareApiFixture api) => _api = api;

    /// <summary>Creates the form through the API and returns its id (with the stay and the form).</summary>
    private async Task<(Stay Stay, NursingFormsCrudTests.Form Form, int Id)> CreateAsync(HttpClient client, string name)
    {
        // Each name must be a key of NursingFormsCrudTests.Forms. That entry supplies the create
        // path, the bodies and the item and list paths used below.
        var form = NursingFormsCrudTests.Forms[name];
        // A new stay for each call keeps records from one case out of another case's list check.
        var stay = await NewStayAsync();
        var created = await PostAsync(client, form.Create, stay.Fill(form.CreateBody));
        Assert.Equal(HttpStatusCode.OK, created.Code);
        // The id is read with GetDecimal, so a number written with a fraction part still parses;
        // the cast to int then truncates it.
        return (stay, form, (int)created.Body.GetProperty("id").GetDecimal());
    }

    /// <summary>
    /// Changes the stored row in its own context so the API is bypassed. This is how the tests
    /// reach states the API would not let a client create.
    /// </summary>
    private static async Task ChangeAsync(Type entity, int id, Action<object> change)
    {
        await using var context = SivitCareApiFixture.NewContext();
        // If no row has this id, FindAsync gives null and the lambda fails on the cast-and-assign
        // instead of saving.
        var row = await context.FindAsync(entity, id);
        change(row);
        // The API reads through its own context, so the change is visible to it only after this
        // save.
        await context.SaveChangesAsync();
    }

    [Theory]
    [InlineData("edema", typeof(OdemTakip))]
    [InlineData("nutritionhistory", typeof(YbBeslenmeGecmisi))]
    [InlineData("strongkids", typeof(StrongKids))]
    [InlineData("painscale", typeof(AgriTanilama))]
    [InlineData("pressuresores", typeof(BasiYarasiTakip))]
    [InlineData("fallriskscale v2", typeof(FallRiskScale2))]
    public async Task Record_older_than_48_hours_is_neither_changed_nor_removed(string name, Type entity)
    {
        using var client = _api.NewClient(withToken: true);
        var (stay, form, id) = await CreateAsync(client, name);
        // Forty-nine hours back puts the row one hour past the 48-hour window. Each entity in the
        // InlineData must implement IDateTransactionEntity, or this cast throws.
        await ChangeAsync(entity, id, row => ((IDateTransactionEntity)row).TransactionDate = DateTime.Now.AddHours(-49));

        // Both requests are sent before any assert, so a refused update cannot hide how the delete
        // behaves.
        var update = await PutAsync(client, stay.Fill(form.Item, id), stay.Fill(form.UpdateBody, id));
        var delete = await DeleteAsync(client, stay.Fill(form.Item, id));

        Assert.Equal(HttpStatusCode.UnprocessableEntity, update.Code);
        Assert.Equal("EditingTimeHasExpired", Title(update.Body));
        Assert.Equal(HttpStatusCode.UnprocessableEntity, delete.Code);
        // The list must still hold exactly the one id, which shows the refused delete removed
        // nothing.
        Assert.Equal(new[] { id }, Ids(await GetAsync(client, stay.Fill(form.List))));
    }

    [Theory]
    [InlineData("edema", typeof(OdemTakip))]
    [InlineData("strongkids", typeof(StrongKids))]
    [InlineData("painscale", typeof(AgriTanilama))]
    [InlineData("fallriskscale v2", typeof(FallRiskScale2))]
    public async Task Record_of_another_user_is_neither_changed_nor_removed(string name, Type entity)
    {
        using var client = _api.NewClient(withToken: true);
        var (stay, form, id) = await CreateAsync(client, name);
        // The fixture user plus one is a different user from the one the token belongs to, so the
        // row now counts as another user's record.
        await ChangeAsync(entity, id, row => ((IUserTransactionEntity)row).TransactionByUser = _api.UserId + 1);

        var update = await PutAsync(client, stay.Fill(form.Item, id), stay.Fill(form.UpdateBody, id));
        var delete = await DeleteAsync(client, stay.Fill(form.Item, id));

        Assert.Equal(HttpStatusCode.UnprocessableEntity, update.Code);
        Assert.Equal("UnauthorizedTransaction", Title(update.Body));
        Assert.Equal(HttpStatusCode.UnprocessableEntity, delete.Code);
    }

    /// <summary>
    /// The {pre}, {now} and {prot} markers are filled from the new stay. Each case breaks or leaves
    /// out one field and names the error key the validator must report.
    /// </summary>
    [Theory]
    [InlineData("api/v1/edema", """{"preRegisterId":{pre},"date":"{now}","scale":1,"height":10}""", "Height")]
    [InlineData("api/v1/edema", """{"preRegisterId":0,"date":"{now}","scale":1}""", "PreRegisterId")]
    [InlineData("api/v1/edema", """{"preRegisterId":{pre},"date":"2099-01-01T00:00:00","scale":1}""", "Date")]
    [InlineData("api/v2/fallriskscale", """{"date":"{now}","preRegisterId":{pre},"evaluationType":1,"age":1,"cognition":1}""", "Cognition")]
    [InlineData("api/v2/fallriskharizmiscale", """{"date":"{now}","preRegisterId":{pre},"evaluationType":1,"age":0,"sedation":1}""", "Age")]
    [InlineData("api/v1/drugdelivery", """{"preRegisterId":{pre},"date":"{now}"}""", "DeliveryBy")]
    [InlineData("api/v1/drugdelivery/detail", """{"parentId":0,"drugId":0,"amount":0,"expiryDate":"2099-01-01T00:00:00"}""", "Amount")]
    [InlineData("api/v1/fallriskprecaution", """{"precautionId":0,"fallRiskId":1}""", "PrecautionId")]
    [InlineData("api/v1/propertydelivery/return", """{"id":0,"deliveryNurse":1,"deliveryDate":"{now}"}""", "Id")]
    [InlineData("api/v1/fallingpatientfollow", """{"preRegisterId":{pre},"date":"{now}","place":99,"riskScore":2,"notifier":1,"notifierJob":2221}""", "Place")]
    [InlineData("api/v1/skindiagnosis", """{"protocolNo":{prot}}""", "Value")] // no list at all: the validator threw (500)
    public async Task Invalid_form_is_refused_by_its_validator(string path, string body, string field)
    {
        // Runs for every case, not only the fall-risk ones, before any request is sent.
        await EnsureFallLookupsAsync();
        var stay = await NewStayAsync();
        using var client = _api.NewClient(withToken: true);

        var answer = await PostAsync(client, path, stay.Fill(body));

        Assert.Equal(HttpStatusCode.BadRequest, answer.Code);
        // Only the presence of the key is checked, not its message. TryGetProperty is
        // case-sensitive, so field must match the casing the API writes, for example "Height".
        Assert.True(answer.Body.GetProperty("errors").TryGetProperty(field, out _));
    }

    /// <summary>
    /// Every id or key here is 0, which no created record has, so each call reaches an action whose
    /// record or stay is absent.
    /// </summary>
    [Theory]
    [InlineData("PUT", "api/v1/edema/0", """{"preRegisterId":{pre},"date":"{now}","scale":1}""")]
    [InlineData("DELETE", "api/v1/painscale/0", null)]
    [InlineData("DELETE", "api/v1/isolation/0", null)]
    [InlineData("DELETE", "api/v1/pressuresores/detail/0", null)]
    [InlineData("POST", "api/v1/pressuresores/assessmentnote", """{"detailId":0,"note":"x"}""")]
    [InlineData("POST", "api/v1/skindiagnosis", """{"protocolNo":0,"value":[1]}""")]
    [InlineData("POST", "api/v1/invasive", """{"protocolNo":0,"group":1}""")]
    [InlineData("POST", "api/v1/invasive/eject", """{"id":0,"reason":"x"}""")]
    [InlineData("POST", "api/v1/fallriskscale/factor", """{"scaleId":0,"factorId":0}""")]
    [InlineData("POST", "api/v1/nursingcareplan/clone/", """{"orderId":0,"date":"{now}"}""")]
    [InlineData("POST", "api/v1/patientration/rationmeal", """{"rationId":0,"mealId":0,"packageId":0}""")]
    [InlineData("POST", "api/v1/nurseshifthandover/NurseShiftPickup", """{"id":0,"note":"x"}""")]
    [InlineData("DELETE", "api/v1/foodallergy/Delete/0", null)]
    public async Task Missing_record_or_stay_answers_not_found(string method, string path, string body)
    {
        var stay = await NewStayAsync();
        using var client = _api.NewClient(withToken: true);

        // Only the body is passed through Fill; the path is sent as written, so these paths must
        // not hold markers.
        var answer = await SendAsync(client, new HttpMethod(method), path, body == null ? null : stay.Fill(body));

        Assert.Equal(HttpStatusCode.NotFound, answer.Code);
    }

    [Theory]
    [InlineData(true, "GET", "api/v1/painscale/all/{pre}", null, HttpStatusCode.NoContent)]
    [InlineData(true, "POST", "api/v1/painscale", """{"preRegisterId":{pre},"date":"{now}","painScale":0,"score":2}""", HttpStatusCode.Forbidden)]
    [InlineData(true, "DELETE", "api/v1/drugdelivery/0", null, HttpStatusCode.Forbidden)]
    [InlineData(true, "GET", "api/v1/invasive/all/{prot}", null, HttpStatusCode.Forbidden)]
    [InlineData(true, "GET", "api/v1/edema/all/{pre}", null, HttpStatusCode.NoContent)]
    [InlineData(false, "POST", "api/v1/painscale", """{"preRegisterId":{pre},"date":"{now}","painScale":0,"score":2}""", HttpStatusCode.OK)]
    public async Task Permissions_of_the_user_guard_the_actions_that_name_one(bool grantPainScaleView, string method, string path,
        string body, HttpStatusCode expected)
    {
        // A user with no permission rows at all may do everything; one with rows only what they name.
        int user = await HbysHostFixture.CreateUserAsync(1);
        if (grantPainScaleView)
        {
            await using var context = SivitCareApiFixture.NewContext();
            // SingleAsync throws unless exactly one permission type matches this module code and
            // key.
            int permission = await context.PermissionType
                .Where(p => p.ModuleCode == 1001145 && p.PermissionKey == "permissions.painscale:view").Select(p => p.Id).SingleAsync();
            context.UserPermission.Add(new UserPermission { UserId = user, PermissionId = permission });
            await context.SaveChangesAsync();
        }
        var stay = await NewStayAsync();
        // The client starts without the fixture token, and the new user's token goes on next.
        // Requests therefore run with that user's permissions, not the fixture user's.
        using var client = _api.NewClient(withToken: false);
        // The sign-in name is "u" followed by the new user's id.
        client.DefaultRequestHeaders.Authorization = new("Bearer", await AuthApiFixture.SignInAsync("u" + user, "pw"));

        // Here the path is filled too, because these paths carry {pre} and {prot}.
        var answer = await SendAsync(client, new HttpMethod(method), stay.Fill(path), body == null ? null : stay.Fill(body));

        // With only the view grant, the two GETs pass and each answers NoContent, while the POST,
        // the DELETE and the invasive list answer Forbidden. Without the grant the same POST
        // answers OK.
        Assert.Equal(expected, answer.Code);
    }

    [Fact]
    public async Task Forms_need_a_token()
    {
        using var client = _api.NewClient(withToken: false);

        // No stay is created, and the ids in these paths are arbitrary; only the missing token is
        // under test.
        Assert.Equal(HttpStatusCode.Unauthorized, (await GetAsync(client, "api/v1/edema/all/1")).Code);
        Assert.Equal(HttpStatusCode.Unauthorized, (await GetAsync(client, "api/v1/painscale/all/1")).Code);
    }
}
