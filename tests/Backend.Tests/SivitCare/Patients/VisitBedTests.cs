/*
 * Checks visit changes, bed and device handling, and ICU follow-up over HTTP. Tests seed stays,
 * beds, doctors and devices directly through the database, then call endpoints in sequence, where
 * later calls depend on the state earlier ones left. For example, a device is matched before it is
 * looked up, and a follow-up is closed before a second close and a rollback. One test uses an
 * admin client built by the monitoring test rows instead of the fixture's client. The last test
 * runs a table of refused requests against busy or unknown rows.
 */
using System.Net;
using Lanronix.SivitCare.Ef.Entities;
using Lanronix.SivitCare.Ef.Entities.Enums;
using Microsoft.EntityFrameworkCore;
using Xunit;
using static Backend.Tests.SivitCare.Patients.PatientRows;

namespace Backend.Tests.SivitCare.Patients;

/// <summary>PatientVisit (history, summary, physician/nurse/bed changes), RoomBed (beds, status, bed-device matching)
/// and IcFollowUp (ICU stay follow-up, last discharge, rollback), over HTTP on the running SivitCare API.</summary>
[Collection("SivitCareApi")]
public class VisitBedTests
{
    private readonly SivitCareApiFixture _api;

    public VisitBedTests(SivitCareApiFixture api) => _api = api;

    /// <summary>
    /// Inserts a doctor with a unique name and returns its generated id.
    /// </summary>
    private static async Task<int> DoctorAsync()
    {
        await using var context = SivitCareApiFixture.NewContext();
        var doctor = new DoktorBilgi { Adsoyad = Unique("Dr") };
        context.DoktorBilgi.Add(doctor);
        await context.SaveChangesAsync();
        return doctor.Id;
    }

    /// <summary>
    /// Inserts an active monitor device with the given serial number, so later calls can find it by
    /// serial.
    /// </summary>
    private static async Task<int> DeviceAsync(string serialNo)
    {
        await using var context = SivitCareApiFixture.NewContext();
        var device = new YbCihazTanim { SeriNo = serialNo, CihazAdi = "Monitör", CihazTuru = DeviceType.Monitor, Aktif = 1, ZilUc = 2 };
        context.YbCihazTanim.Add(device);
        await context.SaveChangesAsync();
        return device.Id;
    }

    [Fact]
    public async Task Visit_history_shows_the_new_physician_nurse_and_bed_of_the_stay()
    {
        var (patientId, visitId, unitId, _) = await StayAsync();
        int doctorId = await DoctorAsync();
        int bedId = await BedAsync(unitId, RoomStatus.Empty);
        using var client = _api.NewClient(withToken: true);

        // Each change is a separate PUT, and the single history row must reflect all four of them.
        var physician = await SendAsync(client, HttpMethod.Put, "api/v1/patientvisit/changephysician", new { preRegisterId = visitId, physicianId = doctorId });
        var responsible = await SendAsync(client, HttpMethod.Put, "api/v1/patientvisit/changephysician/responsible", new { preRegisterId = visitId, physicianId = doctorId });
        var nurse = await SendAsync(client, HttpMethod.Put, "api/v1/patientvisit/changenurse", new { preRegisterId = visitId, nurseId = _api.UserId });
        var bed = await SendAsync(client, HttpMethod.Put, "api/v1/patientvisit/changebed", new { preRegisterId = visitId, newBedId = bedId });
        // History is keyed by patient, and the summary by patient and visit. A fresh stay has no
        // lab results, hence labCount 0.
        var history = await SendAsync(client, HttpMethod.Get, $"api/v1/patientvisit/historys/{patientId}");
        var summary = await SendAsync(client, HttpMethod.Get, $"api/v1/patientvisit/summary?patientId={patientId}&preRegisterId={visitId}");

        Assert.All(new[] { physician, responsible, nurse, bed }, r => Assert.Equal(HttpStatusCode.OK, r.Status));
        var visit = Assert.Single(history.Body.EnumerateArray());
        Assert.Equal(visitId, visit.GetProperty("visitId").GetInt32());
        Assert.Equal(doctorId, visit.GetProperty("doctorId").GetInt32());
        Assert.Equal(doctorId, visit.GetProperty("responsibleDoctorId").GetInt32());
        Assert.Equal(_api.UserId, visit.GetProperty("nurseId").GetInt32());
        Assert.Equal(bedId, visit.GetProperty("bedId").GetInt32());
        Assert.Equal(0, summary.Body.GetProperty("labCount").GetInt32());
    }

    [Fact]
    public async Task Room_beds_of_an_authorised_unit_are_listed_and_matched_with_devices()
    {
        var (patientId, visitId, unitId, _) = await StayAsync();
        await using (var context = SivitCareApiFixture.NewContext())
        {
            // Records the fixture user's right on the new unit before its beds are listed.
            context.ServisYetki.Add(new ServisYetki { Kullanici = _api.UserId, ServisAlt = unitId, Servis = "T" });
            await context.SaveChangesAsync();
        }
        int bedId = await BedAsync(unitId, RoomStatus.Empty);
        await using (var context = SivitCareApiFixture.NewContext())
        {
            (await context.Onkayit.FirstAsync(o => o.Id == visitId)).OdaNo = bedId;
            await context.SaveChangesAsync();
        }
        // Two devices: serial1 is matched to the patient's bed by serial number, and device2 is
        // added to the bed by id.
        string serial1 = Unique("SN"), serial2 = Unique("SN");
        await DeviceAsync(serial1);
        int device2 = await DeviceAsync(serial2);
        using var client = _api.NewClient(withToken: true);

        var beds = await SendAsync(client, HttpMethod.Get, "api/v1/roombed/all?roomStatus=1");
        var status = await SendAsync(client, HttpMethod.Put, $"api/v1/roombed/status/{bedId}/3");
        var match = await SendAsync(client, HttpMethod.Post, "api/v1/roombed/matchdevicewithbed", new { patientId, serialNo = serial1 });
        var add = await SendAsync(client, HttpMethod.Post, "api/v1/roombed", new { bedId, deviceId = device2 });
        var bedOfDevice = await SendAsync(client, HttpMethod.Get, $"api/v1/roombed/bedid/{serial1}");
        // The query key is visitId, but it is given the patient id here. Both devices must come
        // back.
        var devices = await SendAsync(client, HttpMethod.Get, $"api/v1/roombed/devices?visitId={patientId}");
        // Removes device2's match, addressed by bed id and device id.
        var remove = await SendAsync(client, HttpMethod.Delete, $"api/v1/roombed/match/{bedId}/{device2}");

        Assert.Contains(beds.Body.EnumerateArray(), b => b.GetProperty("bedId").GetInt32() == bedId);
        Assert.Equal(HttpStatusCode.OK, status.Status);
        Assert.Equal(HttpStatusCode.OK, match.Status);
        Assert.Equal(HttpStatusCode.OK, add.Status);
        Assert.Equal(bedId, bedOfDevice.Body.GetInt32());
        // Order() on both sides makes the comparison independent of the order in the response.
        Assert.Equal(new[] { serial1, serial2 }.Order(), devices.Body.EnumerateArray().Select(d => d.GetProperty("serialNo").GetString()).Order());
        Assert.Equal(HttpStatusCode.OK, remove.Status);
    }

    [Fact]
    public async Task Bed_detail_shows_the_patient_lying_in_each_bed()
    {
        var (firstPatient, firstVisit, unitId, _) = await StayAsync();
        var (secondPatient, secondVisit, _, _) = await StayAsync();
        // Both beds start occupied. Each stay is then pointed at its own bed with
        // ExecuteUpdateAsync, which writes straight to the database without loading the rows.
        int firstBed = await BedAsync(unitId, RoomStatus.Occupied), secondBed = await BedAsync(unitId, RoomStatus.Occupied);
        await using (var context = SivitCareApiFixture.NewContext())
        {
            await context.Onkayit.Where(o => o.Id == firstVisit).ExecuteUpdateAsync(s => s.SetProperty(o => o.OdaNo, firstBed));
            await context.Onkayit.Where(o => o.Id == secondVisit).ExecuteUpdateAsync(s => s.SetProperty(o => o.OdaNo, secondBed));
            // Ybyatis rows for both patients, with the same Siralamadegeri.
            context.Ybyatis.AddRange(new Ybyatis { KimlikNo = firstPatient, Siralamadegeri = 0 }, new Ybyatis { KimlikNo = secondPatient, Siralamadegeri = 0 });
            await context.SaveChangesAsync();
        }
        // Admin client built by the monitoring tests' helper rather than the fixture's client.
        using var admin = await Monitoring.MonitoringRows.NewUserClientAsync(_api, admin: true);

        var beds = await SendAsync(admin, HttpMethod.Get, "api/v1/roombed/detailinfo");

        // every bed showed the latest patient of the ICU, whichever bed they lay in
        var patientOfBed = beds.Body.EnumerateArray().Where(b => b.GetProperty("bedId").GetInt32() == firstBed || b.GetProperty("bedId").GetInt32() == secondBed)
            .ToDictionary(b => b.GetProperty("bedId").GetInt32(), b => b.GetProperty("patientId").GetInt64());
        // patientId is read as a 64-bit number and cast back to int. Each bed must map to the
        // patient whose stay was placed in it.
        Assert.Equal((firstPatient, secondPatient), ((int)patientOfBed[firstBed], (int)patientOfBed[secondBed]));
    }

    [Fact]
    public async Task Icu_follow_up_is_closed_once_by_the_last_discharge_check()
    {
        var (_, visitId, _, _) = await StayAsync();
        using var client = _api.NewClient(withToken: true);

        var created = await SendAsync(client, HttpMethod.Post, "api/v1/icfollowup", new { preRegisterId = visitId, degree = 2 });
        // The first check closes the latest follow-up. Repeating it answers 204, so a follow-up is
        // closed only once.
        var check = await SendAsync(client, HttpMethod.Post, $"api/v1/icfollowup/check/latest/{visitId}");
        var checkAgain = await SendAsync(client, HttpMethod.Post, $"api/v1/icfollowup/check/latest/{visitId}");
        var rollBack = await SendAsync(client, HttpMethod.Post, "api/v1/icfollowup/rollBack", new { preRequestId = visitId });
        var all = await SendAsync(client, HttpMethod.Get, $"api/v1/icfollowup/all/{visitId}");

        Assert.Equal(2, created.Body.GetProperty("degree").GetInt32());
        Assert.Equal(HttpStatusCode.OK, check.Status);
        Assert.Equal(HttpStatusCode.NoContent, checkAgain.Status);
        // RollBack puts back the given exit values once the stay has an exit date (204 while it has none).
        Assert.Equal(HttpStatusCode.OK, rollBack.Status);
        await using var context = SivitCareApiFixture.NewContext();
        // After the rollback the follow-up's exit date is null again, and the list still holds
        // only the one follow-up created above.
        Assert.Null((await context.IcFollowUp.FirstAsync(f => f.OnkayitId == visitId)).CikisTarihi);
        Assert.Equal(created.Body.GetProperty("id").GetInt32(), Assert.Single(all.Body.EnumerateArray()).GetProperty("id").GetInt32());
    }

    [Fact]
    public async Task Visit_bed_and_follow_up_changes_on_unknown_or_busy_rows_are_refused()
    {
        var (_, visitId, unitId, _) = await StayAsync();
        int occupied = await BedAsync(unitId, RoomStatus.Occupied);
        string serial = Unique("SN");
        int device = await DeviceAsync(serial);
        int otherBed = await BedAsync(unitId, RoomStatus.Empty);
        using var client = _api.NewClient(withToken: true);
        // device is matched to otherBed first, so deleting its match with the occupied bed finds
        // nothing.
        Assert.Equal(HttpStatusCode.OK, (await SendAsync(client, HttpMethod.Post, "api/v1/roombed", new { bedId = otherBed, deviceId = device })).Status);

        // Refused requests: an occupied bed as the new bed, unknown doctor, visit or patient ids
        // (int.MaxValue), a status change on an occupied bed, a device added to an occupied bed,
        // removal of a match that does not exist, and a follow-up for an unknown stay.
        var cases = new (HttpMethod Method, string Path, object Body, HttpStatusCode Expected)[]
        {
            (HttpMethod.Put, "api/v1/patientvisit/changebed", new { preRegisterId = visitId, newBedId = occupied }, HttpStatusCode.BadRequest),
            (HttpMethod.Put, "api/v1/patientvisit/changephysician", new { preRegisterId = visitId, physicianId = int.MaxValue }, HttpStatusCode.NotFound),
            (HttpMethod.Put, "api/v1/patientvisit/changenurse", new { preRegisterId = int.MaxValue, nurseId = _api.UserId }, HttpStatusCode.NotFound),
            (HttpMethod.Get, $"api/v1/patientvisit/summary?patientId={int.MaxValue}", null, HttpStatusCode.NotFound),
            (HttpMethod.Put, $"api/v1/roombed/status/{occupied}/1", null, HttpStatusCode.BadRequest),
            (HttpMethod.Post, "api/v1/roombed", new { bedId = occupied, deviceId = device }, HttpStatusCode.BadRequest),
            (HttpMethod.Delete, $"api/v1/roombed/match/{occupied}/{device}", null, HttpStatusCode.NotFound),
            (HttpMethod.Post, "api/v1/icfollowup", new { preRegisterId = int.MaxValue, degree = 1 }, HttpStatusCode.NotFound)
        };
        foreach (var c in cases)
            Assert.True(c.Expected == (await SendAsync(client, c.Method, c.Path, c.Body)).Status, $"{c.Method} {c.Path}");
    }
}
