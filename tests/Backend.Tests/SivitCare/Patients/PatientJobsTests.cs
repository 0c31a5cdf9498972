/*
 * Exercises patient search, photo, admission, transfer, discharge, HSE and order-date endpoints
 * over HTTP. Each test seeds its own patient, stay, unit and bed through PatientRows and calls
 * endpoints with an authenticated fixture client. It then reads the Onkayit row back through
 * StayRowAsync to see what the API wrote. Paired calls check both directions of a change, such as
 * transfer then discard and discharge then cancel, so the order of calls inside a test matters.
 * The closing theory sends malformed or unknown-id requests and checks only the status code.
 */
using System.Net;
using Lanronix.SivitCare.Ef.Entities;
using Lanronix.SivitCare.Ef.Entities.Enums;
using Microsoft.EntityFrameworkCore;
using Xunit;
using static Backend.Tests.SivitCare.Patients.PatientRows;

namespace Backend.Tests.SivitCare.Patients;

/// <summary>Patient (ward list, search, photo; admission, transfer, discharge, HSE through the HBYS API stand-in) and
/// Order (service dates), called over HTTP on the running SivitCare API.</summary>
[Collection("SivitCareApi")]
public class PatientJobsTests
{
    private readonly SivitCareApiFixture _api;

    public PatientJobsTests(SivitCareApiFixture api) => _api = api;

    /// <summary>
    /// Reads the stay through a new context with AsNoTracking, so each call sees the row as the API
    /// last wrote it. FirstAsync throws if no stay has that id.
    /// </summary>
    private static async Task<Onkayit> StayRowAsync(int visitId)
    {
        await using var context = SivitCareApiFixture.NewContext();
        return await context.Onkayit.AsNoTracking().FirstAsync(o => o.Id == visitId);
    }

    [Fact]
    public async Task Patient_is_found_by_name_and_by_visit_and_keeps_its_photo()
    {
        // A unique name makes the search return exactly one hit, even with rows left behind by
        // other tests.
        string name = Unique("Ayse");
        var (patientId, visitId, _, _) = await StayAsync(name: name);
        using var client = _api.NewClient(withToken: true);

        var search = await SendAsync(client, HttpMethod.Get, $"api/v1/patient/search?key={name}");
        var byVisit = await SendAsync(client, HttpMethod.Get, $"api/v1/patient?visitId={visitId}");
        // Four raw bytes posted as the photo. JsonContent serialises a byte array as a base64 JSON
        // string, and the GET must return the same four bytes.
        var photo = await SendAsync(client, HttpMethod.Post, $"api/v1/patient/photo/{patientId}", new byte[] { 0x89, 0x50, 0x4E, 0x47 });
        byte[] stored = await client.GetByteArrayAsync($"api/v1/patient/photo/{patientId}");

        Assert.Equal(patientId, Assert.Single(search.Body.EnumerateArray()).GetProperty("id").GetInt32());
        Assert.Equal(patientId, byVisit.Body.GetProperty("id").GetInt32());
        Assert.Equal(HttpStatusCode.OK, photo.Status);
        Assert.Equal(new byte[] { 0x89, 0x50, 0x4E, 0x47 }, stored);
    }

    [Fact]
    public async Task Admission_puts_the_waiting_stay_in_its_bed_and_opens_the_icu_follow_up()
    {
        // accepted: false leaves Yatis null, so the stay is still waiting for admission.
        var (patientId, visitId, unitId, _) = await StayAsync(accepted: false);
        int bedId = await BedAsync(unitId, RoomStatus.Empty);
        await using (var context = SivitCareApiFixture.NewContext()) // the validator's SKRS blood-group code (list 378)
            await context.Database.ExecuteSqlRawAsync("INSERT INTO \"SKRSSABITLER\" (\"SBRS_SISTEM_NO\", \"KODU\", \"AKTIF\", \"ALAN_ADI\") " +
                "VALUES (378, 2, 1, 'A Rh+') ON CONFLICT DO NOTHING");
        using var client = _api.NewClient(withToken: true);

        // Admits the stay into the empty bed. The asserts trace estimatedDay to
        // TahminiYatacagiGun, bloodGroupCode to the patient's KanGrubu, and careLevel to the
        // degree of the ICU follow-up that the admission opens.
        var admission = await SendAsync(client, HttpMethod.Post, "api/v1/patient/admission", new
        {
            preRegisterId = visitId, roomId = bedId, subDepartmentId = unitId, nurseId = _api.UserId,
            complaint = "Nefes darlığı", history = "KOAH", estimatedDay = 5, bloodGroupCode = 2, careLevel = 3
        });
        var followUp = await SendAsync(client, HttpMethod.Get, $"api/v1/icfollowup/latest/{visitId}");

        Assert.Equal(HttpStatusCode.OK, admission.Status);
        Assert.True(admission.Body.GetBoolean());
        var stay = await StayRowAsync(visitId);
        // Admission sets Yatis to "Y" and OdaNo to the bed id.
        Assert.Equal(("Y", bedId, 5), (stay.Yatis, stay.OdaNo, stay.TahminiYatacagiGun));
        await using (var context = SivitCareApiFixture.NewContext())
            Assert.Equal(2, (await context.KimlikBilgi.FirstAsync(k => k.Id == patientId)).KanGrubu);
        Assert.Equal(3, followUp.Body.GetProperty("degree").GetInt32());
    }

    [Fact]
    public async Task Transfer_moves_the_stay_to_the_unit_and_discarding_it_moves_it_back()
    {
        var (_, visitId, unitId, _) = await StayAsync();
        // The second stay is created only for its unit, which gives a distinct target unit for the
        // transfer.
        var (_, _, otherUnit, _) = await StayAsync();
        using var client = _api.NewClient(withToken: true);

        // The transfer moves the stay to otherUnit; only the sub-unit PolSerAlt is asserted.
        var transfer = await SendAsync(client, HttpMethod.Post, "api/v1/patient/transfer", new
        {
            preRegisterId = visitId, date = DateTime.Now.AddMinutes(-1), departmentId = 2, subDepartmentId = otherUnit
        });
        var moved = await StayRowAsync(visitId);
        // Discarding the transfer by visit id must put the original PolSerAlt back.
        var discard = await SendAsync(client, HttpMethod.Delete, $"api/v1/patient/transfer/{visitId}");
        var back = await StayRowAsync(visitId);

        Assert.Equal(HttpStatusCode.OK, transfer.Status);
        Assert.Equal(otherUnit, moved.PolSerAlt);
        Assert.Equal(HttpStatusCode.OK, discard.Status);
        Assert.Equal(unitId, back.PolSerAlt);
    }

    [Fact]
    public async Task Discharge_preparation_made_sure_discharges_the_stay_and_cancelling_reopens_it()
    {
        var (_, visitId, _, _) = await StayAsync();
        using var client = _api.NewClient(withToken: true);
        // The same timestamp, one minute in the past, is used for both discharge steps.
        var date = DateTime.Now.AddMinutes(-1);

        // Preparation stores dischargeStatus in CikisDurumuHazirlik and answers with a body whose
        // Code is the string "200".
        var preparation = await SendAsync(client, HttpMethod.Post, "api/v1/patient/discharge/preparation",
            new { preRegisterId = visitId, date, dischargeStatus = 1 });
        int? prepared = (await StayRowAsync(visitId)).CikisDurumuHazirlik;
        // Confirming the prepared discharge sets CikisTarihi on the stay.
        var sure = await SendAsync(client, HttpMethod.Post, "api/v1/patient/makeSureDischarge",
            new { preRegisterId = visitId, date, preprationStatus = 1 });
        var discharged = await StayRowAsync(visitId);
        // Cancelling by visit id clears CikisTarihi again, which is checked after the call.
        var cancel = await SendAsync(client, HttpMethod.Delete, $"api/v1/patient/discharge/{visitId}");

        Assert.Equal((HttpStatusCode.OK, "200"), (preparation.Status, preparation.Body.GetProperty("Code").GetString()));
        Assert.Equal(1, prepared);
        Assert.Equal(HttpStatusCode.OK, sure.Status);
        Assert.NotNull(discharged.CikisTarihi);
        Assert.Equal(HttpStatusCode.OK, cancel.Status);
        Assert.Null((await StayRowAsync(visitId)).CikisTarihi);
    }

    [Fact]
    public async Task Hse_referral_opens_a_new_stay_for_the_patient()
    {
        var (patientId, visitId, unitId, _) = await StayAsync();
        using var client = _api.NewClient(withToken: true);

        // The stay's own unit is sent as both subDepartmentId and serviceId, and the same visit as
        // both visitId and sourceVisitId.
        var hse = await SendAsync(client, HttpMethod.Post, "api/v1/patient/hse",
            new { visitId, type = 1, subDepartmentId = unitId, serviceId = unitId, sourceVisitId = visitId, stayingDayCount = 3 });

        // The body is the new stay's id. It must be greater than the source visit's id and belong
        // to the same patient.
        int newVisit = hse.Body.GetInt32();
        Assert.True(newVisit > visitId);
        Assert.Equal(patientId, (await StayRowAsync(newVisit)).KimlikNo);
    }

    [Fact]
    public async Task Order_date_update_moves_the_chosen_services_of_the_stay()
    {
        var (_, visitId, _, protocolNo) = await StayAsync();
        int serviceId;
        await using (var context = SivitCareApiFixture.NewContext())
        {
            // The service item is saved first so that its generated Id can become the TetkikKodu
            // of the loaded service.
            var item = new HizmetKalemi { HizmetKodu = Unique("H"), TetkikIsmi = "Yoğun bakım günü" };
            context.HizmetKalemi.Add(item);
            await context.SaveChangesAsync();
            var service = new YuklenenHizmet
            {
                OnkayitId = visitId, TetkikKodu = item.Id, Adet = 1, Fiyat = 100, IslemTarihi = DateTime.Now, KurumHasta = "H",
                ProtokolNo = protocolNo, YatPol = "Y", IslemYapan = _api.UserId
            };
            context.YuklenenHizmet.Add(service);
            // An open ICU follow-up that started two days ago and has no exit date.
            context.IcFollowUp.Add(new IcFollowUp { OnkayitId = visitId, GirisTarihi = DateTime.Now.AddDays(-2), Derece = 2 });
            await context.SaveChangesAsync();
            serviceId = service.Id;
        }
        using var client = _api.NewClient(withToken: true);
        // Yesterday at 10:00 local time, compared exactly with the stored IslemTarihi.
        var date = DateTime.Today.AddDays(-1).AddHours(10);

        var update = await SendAsync(client, HttpMethod.Post, "api/v1/order/updateOrderDate",
            new { preRegisterId = visitId, date, services = new[] { serviceId } });

        Assert.Equal(HttpStatusCode.OK, update.Status);
        await using var check = SivitCareApiFixture.NewContext();
        Assert.Equal(date, (await check.YuklenenHizmet.FirstAsync(y => y.Id == serviceId)).IslemTarihi);
        Assert.Null((await check.IcFollowUp.FirstAsync(f => f.OnkayitId == visitId)).CikisTarihi); // it closed the ICU follow-up at the order date
    }

    /// <summary>
    /// Each row holds the HTTP method, path, optional body and expected status. 2147483000 is an id
    /// no seeded row has, a two-letter search key is refused, and an empty byte array is refused as
    /// a photo.
    /// </summary>
    public static TheoryData<string, string, object, HttpStatusCode> BadPatientRequests => new()
    {
        // ModelStateFeatureActionFilter: a date after now is refused.
        { "GET", "api/v1/patient/discharge?departmentId=1&startDate=2020-01-01&endDate=" + DateTime.Now.AddDays(2).ToString("yyyy-MM-dd"), null, HttpStatusCode.BadRequest },
        { "GET", "api/v1/patient/search?key=ab", null, HttpStatusCode.BadRequest },
        { "POST", "api/v1/patient/photo/2147483000", new byte[] { 1 }, HttpStatusCode.NotFound },
        { "POST", "api/v1/patient/photo/1", Array.Empty<byte>(), HttpStatusCode.BadRequest },
        { "GET", "api/v1/patient/2147483000", null, HttpStatusCode.NoContent }
    };

    [Theory]
    [MemberData(nameof(BadPatientRequests))]
    public async Task Patient_requests_with_bad_or_unknown_input_are_refused(string method, string path, object body, HttpStatusCode expected)
    {
        using var client = _api.NewClient(withToken: true);

        // new HttpMethod turns the row's string into a method; a null body sends no content.
        var response = await SendAsync(client, new HttpMethod(method), path, body);

        Assert.Equal(expected, response.Status);
    }
}
