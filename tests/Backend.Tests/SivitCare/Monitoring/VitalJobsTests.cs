/*
 * Exercises the vital endpoints end to end: definitions, values, the vital sheet, latest values,
 * delta checks, vital findings, user favourites, patient reference ranges and the warning rules
 * that fire when a value is recorded. Values are posted to api/v1/vital/detail and read back
 * through other endpoints or from the database via SivitCareApiFixture.NewContext. The two rule
 * tests then look in IcHistoryEvent for the warning row that the post produced. Those two tests
 * create a definition with a vital type code and deactivate it in a finally block, whether the
 * test passed or not. Stays, definitions and names come from MonitoringRows and are new for each
 * test.
 */
using System.Net;
using System.Net.Http.Json;
using Lanronix.SivitCare.Ef.Entities.Enums;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace Backend.Tests.SivitCare.Monitoring;

/// <summary>Vitals (definitions, values, sheet), vital findings, favourites, reference ranges and the vital warning rules.</summary>
[Collection("SivitCareApi")]
public class VitalJobsTests
{
    /// <summary>
    /// Shared collection fixture, injected by xUnit and reused by every class in the "SivitCareApi"
    /// collection.
    /// </summary>
    private readonly SivitCareApiFixture _api;

    public VitalJobsTests(SivitCareApiFixture api) => _api = api;

    [Fact]
    public async Task Vital_records_a_value_and_reads_it_back_in_the_details_and_the_sheet()
    {
        using var client = _api.NewClient(withToken: true);
        var stay = await MonitoringRows.NewStayAsync();
        int definition = await MonitoringRows.NewDefinitionAsync(VitalType.Vital);
        // Ten minutes back is a valid past time, inside the 48-hour window that
        // Vital_value_is_refused checks.
        var time = DateTime.Now.AddMinutes(-10);

        var added = await (await client.PostJsonAsync("api/v1/vital/detail",
            new { definitionId = definition, time = MonitoringRows.At(time), value = "88", preRegisterId = stay.Id })).ReadAsync();
        // The window starts an hour before the value, so the value falls inside it.
        var query = new { parameterId = definition, protocolNo = stay.Protocol, date = MonitoringRows.At(time.AddHours(-1)) };
        var details = await (await client.PostJsonAsync("api/v1/vital/parameterdetail", query)).ReadAsync();
        var sheet = await (await client.PostJsonAsync("api/v1/vital/sheet", new { protocolNo = stay.Protocol, date = MonitoringRows.At(time.AddHours(-1)) })).ReadAsync();

        // The answer carries the stay's protocol number, resolved from the preRegisterId that was
        // sent.
        Assert.Equal(stay.Protocol, added.GetProperty("protocolNo").GetInt32());
        // Assert.Single requires exactly one value for this definition and stay.
        Assert.Equal("88", Assert.Single(details.EnumerateArray()).GetProperty("value").GetString());
        Assert.Contains(sheet.EnumerateArray(), s => s.GetProperty("vitalId").GetInt32() == definition && s.GetProperty("vitalValue").GetString() == "88");

        // The stay's latest values: only the types asked for; the delta checks measure from the stored weight and height.
        await using (var context = SivitCareApiFixture.NewContext())
        {
            // Heart rate and weight are dated now, height 20 days back; weight 70 and height 170
            // are what the delta checks measure from.
            foreach (var (type, value, days) in new[] { (VitalDefType.Hr, "88", 0), (VitalDefType.LastWeight, "70", 0), (VitalDefType.LastHeight, "170", -20) })
                context.IcLatestValues.Add(new() { PreRegisterId = stay.Id, Date = DateTime.Now.AddDays(days), ValueType = LatestValueType.Vital, VitalType = type, Value = value });
            await context.SaveChangesAsync();
        }
        // Only Hr is asked for, so the weight and height rows must not come back.
        var latest = await (await client.PostJsonAsync("api/v1/vital/latest", new { preRegisterId = stay.Id, vitalTypes = new[] { VitalDefType.Hr } })).ReadAsync();
        Assert.Equal("88", Assert.Single(latest.EnumerateArray()).GetProperty("value").GetString());
        // typ 0 is checked against the stored weight 70 and typ 1 against the stored height 170:
        // 71 and 170 are accepted, 150 and 190 refused with 400.
        foreach (var (type, value, expected) in new[] { (0, 71, HttpStatusCode.OK), (0, 150, HttpStatusCode.BadRequest), (1, 170, HttpStatusCode.OK), (1, 190, HttpStatusCode.BadRequest) })
            Assert.Equal(expected, (await client.GetAsync($"api/v1/vital/dc?preRegisterId={stay.Id}&typ={type}&value={value}")).StatusCode);
    }

    [Theory]
    [InlineData("older than 48 hours", -49, HttpStatusCode.NotFound)]
    [InlineData("in the future (validator)", 2, HttpStatusCode.BadRequest)]
    [InlineData("unknown stay", -1, HttpStatusCode.NotFound)]
    [InlineData("no value", -1, HttpStatusCode.BadRequest)]
    public async Task Vital_value_is_refused(string @case, int hours, HttpStatusCode expected)
    {
        using var client = _api.NewClient(withToken: true);
        var stay = await MonitoringRows.NewStayAsync();
        int definition = await MonitoringRows.NewDefinitionAsync(VitalType.Vital);

        // The value is emptied only for "no value" and the stay swapped only for "unknown stay";
        // the other cases post "80" for a real stay, so only the time differs (−49 h gives 404, +2
        // h gives 400).
        var response = await client.PostJsonAsync("api/v1/vital/detail", new
        {
            definitionId = definition, time = MonitoringRows.At(DateTime.Now.AddHours(hours)), value = @case == "no value" ? "" : "80",
            preRegisterId = @case == "unknown stay" ? 2000000000 : stay.Id
        });

        Assert.Equal(expected, response.StatusCode);
    }

    [Fact]
    public async Task Vital_definitions_are_written_by_admins_only_and_values_need_the_vital_create_permission()
    {
        // An admin may write definitions; the viewer below holds only the vital view permission.
        using var admin = await MonitoringRows.NewUserClientAsync(_api, admin: true);
        using var viewer = await MonitoringRows.NewUserClientAsync(_api, admin: false, "permissions.vital:view");
        var stay = await MonitoringRows.NewStayAsync();
        string name = MonitoringRows.Unique("Ates");

        // The unique LOINC code keeps this definition from colliding with definitions made by
        // other tests.
        var definition = new { name, vitalType = 0, unit = "°C", showType = 1, sheetForm = true, loincCode = MonitoringRows.Unique("L") };
        // The same body is then put back unchanged and must answer 200.
        var created = await (await admin.PostJsonAsync("api/v1/vital", definition)).ReadAsync();
        // a definition that keeps its own LOINC code found itself as the duplicate (409)
        var kept = await admin.PutAsJsonAsync($"api/v1/vital/{created.GetProperty("id").GetInt32()}", definition, MonitoringRows.Json);
        // A non-admin may not create a definition even with vital view.
        var byViewer = await viewer.PostJsonAsync("api/v1/vital", new { name = MonitoringRows.Unique("x") });
        var valueByViewer = await viewer.PostJsonAsync("api/v1/vital/detail",
            new { definitionId = created.GetProperty("id").GetInt32(), time = MonitoringRows.At(DateTime.Now), value = "37", preRegisterId = stay.Id });
        // Reading is allowed for the viewer; it answers 204 because the viewer's value post above
        // was refused and no value exists.
        var readByViewer = await viewer.PostJsonAsync("api/v1/vital/parameterdetail",
            new { parameterId = created.GetProperty("id").GetInt32(), protocolNo = stay.Protocol, date = MonitoringRows.At(DateTime.Now.AddHours(-1)) });

        Assert.Equal(name, created.GetProperty("name").GetString());
        Assert.Equal(HttpStatusCode.OK, kept.StatusCode);
        Assert.Equal(HttpStatusCode.Forbidden, byViewer.StatusCode);
        Assert.Equal(HttpStatusCode.Forbidden, valueByViewer.StatusCode);
        Assert.Equal(HttpStatusCode.NoContent, readByViewer.StatusCode);
    }

    [Fact]
    public async Task Vital_finding_stores_weight_in_grams_and_reports_the_body_mass_index()
    {
        using var client = _api.NewClient(withToken: true);
        var stay = await MonitoringRows.NewStayAsync();

        // Weight is sent in kilograms, height in centimetres.
        await (await client.PostJsonAsync("api/v1/vitalfinding", new { preRegisterId = stay.Id, weight = 72.5, height = 180 })).ReadAsync();
        // The latest finding is read by patient id, not by stay id.
        var latest = await (await client.GetAsync($"api/v1/vitalfinding/latest/{stay.PatientId}")).ReadAsync();
        var unknown = await client.PostJsonAsync("api/v1/vitalfinding", new { preRegisterId = 2000000000, weight = 1 });

        // 72.5 kg × 1000 = 72500 g.
        Assert.Equal(72500, latest.GetProperty("agirlik").GetDouble());
        // 72.5 / 1.80² = 72.5 / 3.24 ≈ 22.38, compared to two decimals.
        Assert.Equal(22.38, latest.GetProperty("vki").GetDouble(), 2);
        // A finding for a stay that does not exist answers 404.
        Assert.Equal(HttpStatusCode.NotFound, unknown.StatusCode);
    }

    [Fact]
    public async Task User_vital_favorite_keeps_a_checked_parameter_and_toggles_it_without_a_flag()
    {
        using var client = _api.NewClient(withToken: true);
        int definition = await MonitoringRows.NewDefinitionAsync(VitalType.Vital);
        // isChecked is typed bool? so that the `with` below can set it to null.
        var request = new { userId = _api.UserId, vitalDefId = definition, isChecked = (bool?)true };

        // The old code stored IsChecked=true as a deleted (unchecked) favourite.
        var check = await (await client.PutJsonAsync("api/v1/uservitalfavorite/updatefavorite", request)).ReadAsync();
        // With no flag the stored state is toggled: the true set just before becomes false.
        var toggled = await (await client.PutJsonAsync("api/v1/uservitalfavorite/updatefavorite", request with { isChecked = null })).ReadAsync();
        var all = await (await client.GetAsync($"api/v1/uservitalfavorite/getall/{_api.UserId}")).ReadAsync();

        Assert.True(check.GetProperty("isChecked").GetBoolean());
        Assert.False(toggled.GetProperty("isChecked").GetBoolean());
        // The full list must show the toggled state, not the first one.
        Assert.False(all.EnumerateArray().Single(f => f.GetProperty("vitalDefId").GetInt32() == definition).GetProperty("isChecked").GetBoolean());
    }

    [Fact]
    public async Task Patient_reference_overrides_the_default_range_of_a_rule_until_removed()
    {
        using var client = _api.NewClient(withToken: true);
        var stay = await MonitoringRows.NewStayAsync();

        // A patient maximum of 130 for the tachycardia rule on heart rate.
        var added = await (await client.PostJsonAsync("api/v1/patientreference/add",
            new { preRegisterId = stay.Id, ruleType = (int)RuleType.Tachycardia, vitalDefType = (int)VitalDefType.Hr, max = 130 })).ReadAsync();
        // The per-rule read returns the patient's 130.
        var tachycardia = await (await client.GetAsync($"api/v1/patientreference/getreferencesettings/{stay.Id}/Tachycardia")).ReadAsync();
        // The all-rules read: bradycardia has no patient reference, so it shows its default of 60.
        var all = await (await client.GetAsync($"api/v1/patientreference/getreferencesettings/{stay.Id}")).ReadAsync();
        await (await client.DeleteAsync($"api/v1/patientreference/delete/{added.GetProperty("id").GetInt32()}")).ReadAsync();
        // After the delete, nothing is left for the stay and the read answers 204.
        var afterwards = await client.GetAsync($"api/v1/patientreference/getbyid/{stay.Id}");

        Assert.Equal(130, Assert.Single(tachycardia.GetProperty("vitals").EnumerateArray()).GetProperty("value").GetDouble());
        var bradycardia = all.EnumerateArray().Single(r => r.GetProperty("rule").GetInt32() == (int)RuleType.Bradycardia);
        Assert.Equal(60, bradycardia.GetProperty("vitals")[0].GetProperty("value").GetDouble());
        Assert.Equal(HttpStatusCode.NoContent, afterwards.StatusCode);
        // Updating an id that does not exist answers 404.
        Assert.Equal(HttpStatusCode.NotFound, (await client.PutJsonAsync("api/v1/patientreference/update",
            new { id = 2000000000, preRegisterId = stay.Id, ruleType = 4 })).StatusCode);
    }

    [Fact] // the glycaemia rules ran on the ECG vital and its reference, never on blood sugar
    public async Task Rule_warns_of_hypoglycaemia_below_the_default_blood_sugar_reference()
    {
        using var client = _api.NewClient(withToken: true);
        var stay = await MonitoringRows.NewStayAsync();
        // VitalDefType.Glucose marks this definition as blood sugar, which is what the glycaemia
        // rules must evaluate.
        int glucose = await MonitoringRows.NewDefinitionAsync(VitalType.Vital, VitalDefType.Glucose);
        try
        {
            // 50 lies below the default blood sugar reference, so recording it should write a
            // hypoglycaemia warning.
            await (await client.PostJsonAsync("api/v1/vital/detail",
                new { definitionId = glucose, time = MonitoringRows.At(DateTime.Now.AddMinutes(-1)), value = "50", preRegisterId = stay.Id })).ReadAsync();

            await using var context = SivitCareApiFixture.NewContext();
            // The warning is matched by the stay's protocol, the rule, the value as a string and
            // the definition id.
            Assert.Contains(await context.IcHistoryEvent.Where(e => e.ProtocolNo == stay.Protocol).ToListAsync(),
                e => e.KuralTipi == RuleType.Hypoglycaemia && e.Value == "50" && e.VitalDefinitionId == glucose);
        }
        finally
        {
            await using var context = SivitCareApiFixture.NewContext();
            // Aktif = 0 deactivates the definition even when the assertion failed, keeping the
            // glucose code free.
            await context.YbIzlemTanim.Where(t => t.Id == glucose).ExecuteUpdateAsync(s => s.SetProperty(t => t.Aktif, 0));
        }
    }

    [Fact]
    public async Task Rule_warns_of_tachycardia_above_the_patients_reference_and_keeps_the_rule_settings()
    {
        using var client = _api.NewClient(withToken: true);
        var stay = await MonitoringRows.NewStayAsync();
        int heartRate = await MonitoringRows.NewDefinitionAsync(VitalType.Vital, VitalDefType.Hr);
        try
        {
            // The patient maximum is 120, so the 130 posted below exceeds it.
            await (await client.PostJsonAsync("api/v1/patientreference/add",
                new { preRegisterId = stay.Id, ruleType = (int)RuleType.Tachycardia, vitalDefType = (int)VitalDefType.Hr, max = 120 })).ReadAsync();

            // The old code ran the checks without awaiting them: two operations on one context, a 500.
            await (await client.PostJsonAsync("api/v1/vital/detail",
                new { definitionId = heartRate, time = MonitoringRows.At(DateTime.Now.AddMinutes(-1)), value = "130", preRegisterId = stay.Id })).ReadAsync();
            // Sets the sepsis rule of this stay to inactive with an expression; the answer echoes
            // active as false.
            var set = await (await client.PutJsonAsync("api/v1/rule",
                new { protocolNo = stay.Protocol, ruleType = (int)RuleType.Sepsis, active = false, rule = "qsofa>=2" })).ReadAsync();
            // Reads every rule of the stay's protocol, including the one just set.
            var rules = await (await client.GetAsync($"api/v1/rule/all/{stay.Protocol}")).ReadAsync();

            await using var context = SivitCareApiFixture.NewContext();
            var events = await context.IcHistoryEvent.Where(e => e.ProtocolNo == stay.Protocol).ToListAsync();
            Assert.Contains(events, e => e.KuralTipi == RuleType.Tachycardia && e.Value == "130" && e.VitalDefinitionId == heartRate);
            Assert.False(set.GetProperty("active").GetBoolean());
            var sepsis = rules.EnumerateArray().First(r => r.GetProperty("ruleType").GetInt32() == (int)RuleType.Sepsis);
            Assert.Equal("qsofa>=2", sepsis.GetProperty("rule").GetString());
            // An unknown protocol answers 404.
            Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync("api/v1/rule/all/2000000000")).StatusCode);
        }
        finally
        {
            // The heart-rate code stays free for the definitions that other tests create through the API.
            await using var context = SivitCareApiFixture.NewContext();
            // Aktif = 0 deactivates the heart-rate definition even when the test failed.
            await context.YbIzlemTanim.Where(t => t.Id == heartRate).ExecuteUpdateAsync(s => s.SetProperty(t => t.Aktif, 0));
        }
    }
}
