/*
 * Drives the ICU dashboard, patient-alert, requirement-check and report endpoints over HTTP
 * against stays that MonitoringRows creates, then checks the JSON answers. Data is seeded in two
 * ways: vital values are posted to api/v1/vital/detail, and other rows are written straight into
 * the database through SivitCareApiFixture.NewContext. The data is then read back through a second
 * endpoint, so a failure can lie in either the write or the read path. Each test makes its own
 * stays and unique names, and assertions pick the test's own rows out of report lists by id
 * instead of counting rows.
 */
using System.Net;
using Lanronix.SivitCare.Ef.Entities;
using Lanronix.SivitCare.Ef.Entities.Enums;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace Backend.Tests.SivitCare.Monitoring;

/// <summary>The ICU dashboard, the VAP/sepsis alerts, the mandatory-requirement checks and the reports.</summary>
[Collection("SivitCareApi")]
public class DashboardAlertsReportTests
{
    /// <summary>
    /// Shared fixture of the "SivitCareApi" collection; xUnit injects one instance into every class
    /// of that collection and runs those classes one after another, not in parallel.
    /// </summary>
    private readonly SivitCareApiFixture _api;

    public DashboardAlertsReportTests(SivitCareApiFixture api) => _api = api;

    [Fact]
    public async Task Dashboard_balances_intake_and_output_and_computes_egfr_from_the_last_creatinine()
    {
        // The client carries the fixture's token, so every call here runs as the fixture's user.
        using var client = _api.NewClient(withToken: true);
        var stay = await MonitoringRows.NewStayAsync();
        // Both definitions share the Io type: the 500 posted to the first must come back as intake
        // and the 300 posted to the second as output.
        int serum = await MonitoringRows.NewDefinitionAsync(VitalType.Io, name: "Serum"), urine = await MonitoringRows.NewDefinitionAsync(VitalType.Io, name: "İdrar");
        // The lab definition is marked only by this LOINC code, and the eGFR read below takes its
        // creatinine from it.
        int creatinine = await MonitoringRows.NewDefinitionAsync(VitalType.Lab, loinc: "2160-0");
        // Five minutes in the past keeps the time valid for the value endpoint, which refuses
        // future times (see Vital_value_is_refused).
        var time = DateTime.Now.AddMinutes(-5);
        // Each post is awaited and read before the next, so all three values exist before the
        // dashboard is queried.
        foreach (var (definition, value) in new[] { (serum, "500"), (urine, "300"), (creatinine, "2") })
            await (await client.PostJsonAsync("api/v1/vital/detail",
                new { definitionId = definition, time = MonitoringRows.At(time), value, preRegisterId = stay.Id })).ReadAsync();

        // Queried with the same time the values were recorded at.
        var io = await (await client.PostJsonAsync("api/v1/dashboard/intakeoutput", new { protocolNo = stay.Protocol, date = MonitoringRows.At(time) })).ReadAsync();
        var egfr = await (await client.GetAsync($"api/v1/dashboard/egfr/{stay.Protocol}")).ReadAsync();

        // The balance is intake minus output: 500 − 300 = 200.
        Assert.Equal((500, 300, 200), (io.GetProperty("intake").GetInt32(), io.GetProperty("output").GetInt32(), io.GetProperty("balance").GetInt32()));
        // MDRD (186 × Scr^-1.154 × age^-0.203) for a man born on 1 January 1980.
        int age = DateTime.Today.Year - 1980;
        // Compared to one decimal place; at age 45, for example, 186 × 2^-1.154 ≈ 83.6 and
        // 45^-0.203 ≈ 0.462, giving about 38.6.
        Assert.Equal(186 * Math.Pow(2, -1.154) * Math.Pow(age, -0.203), egfr.GetDouble(), 1);
        // A stay id with no rows makes the last-note read answer 404 instead of an empty body.
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync("api/v1/dashboard/lastnote/2000000000")).StatusCode);
    }

    [Fact]
    public async Task Patient_alerts_read_the_doctor_notes_of_the_stay()
    {
        using var client = _api.NewClient(withToken: true);
        var stay = await MonitoringRows.NewStayAsync();
        await using (var context = SivitCareApiFixture.NewContext())
        {
            // Only the Sepsis flag is set on the note, so only the sepsis alert is expected to
            // answer true.
            context.DoctorNote.Add(new DoctorNote { OnkayitId = stay.Id, TransactionDate = DateTime.Now, TransactionByUser = _api.UserId, Sepsis = 1, Vip = 0 });
            await context.SaveChangesAsync();
        }

        var answers = new List<bool>();
        // The answers are collected in this order, which the expected array below follows.
        foreach (string alert in new[] { "hassepsis", "hasvap", "hassepticshock" })
            answers.Add((await (await client.GetAsync($"api/v1/patientalerts/{alert}/{stay.Id}")).ReadAsync()).GetBoolean());

        Assert.Equal(new[] { true, false, false }, answers);
    }

    [Fact]
    public async Task Requirement_check_asks_for_a_vital_of_today_only_while_the_stay_is_open()
    {
        using var client = _api.NewClient(withToken: true);
        var open = await MonitoringRows.NewStayAsync();
        // The second stay is discharged now, so the two stays differ only in being open or closed.
        var discharged = await MonitoringRows.NewStayAsync(discharged: DateTime.Now);
        // The definition has no values yet when the first check runs.
        int definition = await MonitoringRows.NewDefinitionAsync(VitalType.AntropometricMeasurement);

        // The old code failed (500) on a parameter without values.
        bool before = (await (await client.GetAsync($"api/v1/requirementcheck/hascompletedvital/AntropometricMeasurement/{open.Id}/{open.Protocol}")).ReadAsync()).GetBoolean();
        // One value a minute ago gives the open stay a vital of today, which turns the check from
        // false to true.
        await (await client.PostJsonAsync("api/v1/vital/detail",
            new { definitionId = definition, time = MonitoringRows.At(DateTime.Now.AddMinutes(-1)), value = "170", preRegisterId = open.Id })).ReadAsync();
        bool after = (await (await client.GetAsync($"api/v1/requirementcheck/hascompletedvital/AntropometricMeasurement/{open.Id}/{open.Protocol}")).ReadAsync()).GetBoolean();
        // No APACHE score is recorded for either stay, yet the check answers false for the open
        // stay and true for the discharged one.
        bool apacheOpen = (await (await client.GetAsync($"api/v1/requirementcheck/hascompletedapachescore/{open.Id}")).ReadAsync()).GetBoolean();
        bool apacheDischarged = (await (await client.GetAsync($"api/v1/requirementcheck/hascompletedapachescore/{discharged.Id}")).ReadAsync()).GetBoolean();

        Assert.Equal((false, true), (before, after));
        Assert.Equal((false, true), (apacheOpen, apacheDischarged));
    }

    [Fact]
    public async Task Report_lists_the_sepsis_follow_up_of_the_stays_with_device_data()
    {
        using var client = _api.NewClient(withToken: true);
        var stay = await MonitoringRows.NewStayAsync();
        var withoutDeviceData = await MonitoringRows.NewStayAsync();
        var cancelled = await MonitoringRows.NewStayAsync();
        // Used both as the service name of the patient rows and as the monitor's serial number;
        // the sepsis row must return it as servisAdi.
        string unit = MonitoringRows.Unique("YB");
        await using (var context = SivitCareApiFixture.NewContext())
        {
            // All three stays get the same patient, admission and sepsis rows, so they differ only
            // in device data and in cancellation.
            foreach (int id in new[] { stay.Id, withoutDeviceData.Id, cancelled.Id })
            {
                context.Cryptography.Add(new Cryptography { OnkayitId = id, ServisAdi = unit, HastaAdi = "Ali", HastaSoyadi = "Test", Yas = 46, EkleneTarih = DateTime.Now, Deleted = 0 });
                context.HdsRcp.Add(new HdsRcp { OnkayitId = id, KabulDurumu = "Kabul", EkleneTarih = DateTime.Now });
                context.YbSepsisTakip.Add(new YbSepsisTakip { OnkayitId = id, SepsisEvre = 1, Durum = 1, SepsisTarihi = DateTime.Now, VazopressorVeridemi = 1, SofaScore = 7, Deleted = 0 });
            }
            // Two graph rows only for the first stay: the other two stays have no device data.
            context.GraphValues.AddRange(new GraphValues { OnkayitId = stay.Id, EklenmeTarihi = DateTime.Now }, new GraphValues { OnkayitId = stay.Id, EklenmeTarihi = DateTime.Now });
            var monitorDevice = new YbCihazTanim { SeriNo = unit, CihazAdi = "Monitör", CihazTuru = DeviceType.Monitor, Aktif = 1, ZilUc = 2 };
            context.YbCihazTanim.Add(monitorDevice);
            // This first save generates monitorDevice.Id, which the link row below refers to.
            await context.SaveChangesAsync();
            context.YbHastaCihaz.Add(new YbHastaCihaz { OnkayitId = stay.Id, CihazId = monitorDevice.Id, BaglanmaTarihi = DateTime.Now, IslemTarihi = DateTime.Now });
            await context.SaveChangesAsync();
            // ExecuteUpdateAsync runs its own UPDATE outside the change tracker, after both saves,
            // marking the third stay cancelled.
            await context.Onkayit.Where(o => o.Id == cancelled.Id).ExecuteUpdateAsync(s => s.SetProperty(o => o.Durum, PreRegisterFileStatus.KayitIptal));
        }
        // The three reports below share this body with today's date.
        var today = new { insertDate = MonitoringRows.At(DateTime.Today) };

        // The old code failed (500) to translate the join of the device rows.
        var sepsis = await (await client.PostJsonAsync("api/v1/report/sepsisstatuspatientsreports", today)).ReadAsync();
        // The same stays are read through both device reports so the device type can be checked on
        // each side.
        var monitor = await (await client.PostJsonAsync("api/v1/report/receivingmonitordatapatientsreports", today)).ReadAsync();
        var ventilator = await (await client.PostJsonAsync("api/v1/report/receivingventilatordatapatientsreports", today)).ReadAsync();

        // Single fails if the stay is missing or listed twice.
        var row = sepsis.EnumerateArray().Single(r => r.GetProperty("id").GetInt32() == stay.Id);
        // All four values come back as strings, including the SOFA score stored as the number 7.
        Assert.Equal((unit, "Var", "Evet", "7"), (row.GetProperty("servisAdi").GetString(), row.GetProperty("results").GetString(),
            row.GetProperty("vasopressorAppliedBySepsis").GetString(), row.GetProperty("sofa").GetString()));
        // The type is taken from the device row that the link row joins to the stay.
        Assert.Equal((int)DeviceType.Monitor, monitor.EnumerateArray().Single(r => r.GetProperty("id").GetInt32() == stay.Id).GetProperty("deviceType").GetInt32());
        Assert.DoesNotContain(ventilator.EnumerateArray(), r => r.GetProperty("id").GetInt32() == stay.Id); // a monitor's stay was in both device reports
        // a stay without device data is still in the clinical reports, not in the device ones; a cancelled stay in none
        var listed = sepsis.EnumerateArray().Select(r => r.GetProperty("id").GetInt32()).ToList();
        Assert.Contains(withoutDeviceData.Id, listed);
        Assert.DoesNotContain(cancelled.Id, listed);
        Assert.DoesNotContain(monitor.EnumerateArray(), r => r.GetProperty("id").GetInt32() == withoutDeviceData.Id);
    }

    [Fact]
    public async Task Report_needs_the_reports_view_permission_of_a_user_with_permissions()
    {
        // This user holds only the vital view permission.
        using var other = await MonitoringRows.NewUserClientAsync(_api, admin: false, "permissions.vital:view");
        using var reader = await MonitoringRows.NewUserClientAsync(_api, admin: false, "permissions.reports:view");

        // Both users send the same request, so the permission alone decides the status.
        var refused = await other.PostJsonAsync("api/v1/report/stagedpressuresoresreports", new { insertDate = MonitoringRows.At(DateTime.Today) });
        var allowed = await reader.PostJsonAsync("api/v1/report/stagedpressuresoresreports", new { insertDate = MonitoringRows.At(DateTime.Today) });

        Assert.Equal(HttpStatusCode.Forbidden, refused.StatusCode);
        Assert.Equal(HttpStatusCode.OK, allowed.StatusCode);
    }
}
