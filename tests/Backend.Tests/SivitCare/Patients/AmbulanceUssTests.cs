/*
 * Tests the ambulance request endpoints end to end. Each test makes a stay with
 * PatientRows.StayAsync and creates a request from the body that Request builds. It then calls the
 * notify, cancel, update, delete and list endpoints in a fixed order. The first test writes
 * observation rows straight to the database between two notify calls, so the same request is seen
 * both before and after it can be notified. The last theory removes one field at a time from the
 * same body to reach each required-field rule.
 */
using System.Net;
using Lanronix.SivitCare.Ef.Entities;
using Xunit;
using static Backend.Tests.SivitCare.Patients.PatientRows;

namespace Backend.Tests.SivitCare.Patients;

/// <summary>AmbulanceRequest (112 ambulance requests, transfer items, USS notify and cancel through the USS stand-in),
/// over HTTP on the running SivitCare API.</summary>
[Collection("SivitCareApi")]
public class AmbulanceUssTests
{
    private readonly SivitCareApiFixture _api;

    public AmbulanceUssTests(SivitCareApiFixture api) => _api = api;

    /// <summary>
    /// A dictionary rather than an anonymous object, so a test can overwrite or null out one key.
    /// The transfer date is set an hour in the past.
    /// </summary>
    private static Dictionary<string, object> Request(int visitId) => new()
    {
        ["type"] = 1, ["preRegisterId"] = visitId, ["transferDate"] = DateTime.Now.AddHours(-1), ["commandCenter"] = 100,
        ["transportationType"] = 1, ["patientTransferType"] = 1, ["transferReason"] = 2, ["doctorNeeded"] = 1,
        ["consciousnessLevel"] = 1, ["breathingStatus"] = 1, ["breathingProcedure"] = 1, ["requiredSpecialty"] = 1500,
        ["isConfirmedCase"] = 0, ["transferringClinicId"] = 2600, ["targetClinicId"] = 2600, ["requestedMedicalProcedures"] = "Koroner anjiyografi"
    };

    [Fact]
    public async Task Ambulance_request_is_notified_to_uss_once_its_observations_exist_and_then_locked()
    {
        // The tuple holds the patient id, the visit id, a third value that is not used here, and
        // the protocol number.
        var (patientId, visitId, _, _) = await StayAsync();
        using var client = _api.NewClient(withToken: true);
        var created = await SendAsync(client, HttpMethod.Post, "api/v1/ambulancerequest/Add", Request(visitId));
        int id = created.Body.GetProperty("id").GetInt32();

        // Sent before any observation rows exist, so this first notify must fail with
        // GlasgowScaleNotCompleted.
        var notReady = await SendAsync(client, HttpMethod.Post, $"api/v1/ambulancerequest/NotifyAmbulance/{id}");
        // The AntTakip and GlaskowKomaSkala rows for the visit are saved before the second notify,
        // which needs them in place.
        await using (var context = SivitCareApiFixture.NewContext())
        {
            context.AntTakip.Add(new AntTakip { OnkayitSirano = visitId, KayitTarihi = DateTime.Now, Ates = 36.8m, Solunum = 16, SistolikKanBasinci = 120, DiastolikKanBasinci = 80 });
            context.GlaskowKomaSkala.Add(new GlaskowKomaSkala { OnkayitId = visitId, KayitTarihi = DateTime.Now });
            await context.SaveChangesAsync();
        }
        var item = await SendAsync(client, HttpMethod.Post, "api/v1/ambulancerequest/AddTransferItem",
            new { ambulanceRequestId = id, itemDescription = "Oksijen tüpü", itemQuantity = 2, itemCode = 11 });
        // Same endpoint, same id; only the rows written above differ from the first attempt.
        var notified = await SendAsync(client, HttpMethod.Post, $"api/v1/ambulancerequest/NotifyAmbulance/{id}");
        var completed = await SendAsync(client, HttpMethod.Get, $"api/v1/ambulancerequest/IsAmbulanceSubmissionCompleted/{id}");
        // Update and delete come after a successful notify, so both must be refused with
        // AmbulanceSubmissionCompleted.
        var update = await SendAsync(client, HttpMethod.Put, $"api/v1/ambulancerequest/Update/{id}", Request(visitId));
        var delete = await SendAsync(client, HttpMethod.Delete, $"api/v1/ambulancerequest/Delete/{id}");
        // The list is taken by patient id and must still hold the one request, which shows the
        // delete left it in place.
        var all = await SendAsync(client, HttpMethod.Get, $"api/v1/ambulancerequest/GetAll/{patientId}");
        var items = await SendAsync(client, HttpMethod.Get, $"api/v1/ambulancerequest/GetTransferItemsById/{id}");

        Assert.Equal("GlasgowScaleNotCompleted", notReady.Body.GetProperty("title").GetString());
        Assert.Equal(HttpStatusCode.OK, item.Status);
        Assert.True(notified.Body.GetProperty("islemDurumu").GetBoolean());
        // Only checks that this code appears somewhere in the returned XML.
        Assert.Contains("S0000", notified.Body.GetProperty("responseXML").GetString());
        Assert.True(completed.Body.GetBoolean());
        Assert.Equal("AmbulanceSubmissionCompleted", update.Body.GetProperty("title").GetString());
        Assert.Equal("AmbulanceSubmissionCompleted", delete.Body.GetProperty("title").GetString());
        Assert.Equal(id, Assert.Single(all.Body.EnumerateArray()).GetProperty("id").GetInt32());
        Assert.Equal("Oksijen tüpü", Assert.Single(items.Body.EnumerateArray()).GetProperty("itemDescription").GetString());
    }

    [Fact]
    public async Task Ambulance_request_not_yet_completed_is_cancelled_at_uss_and_deleted()
    {
        var (_, visitId, _, _) = await StayAsync();
        using var client = _api.NewClient(withToken: true);
        int id = (await SendAsync(client, HttpMethod.Post, "api/v1/ambulancerequest/Add", Request(visitId))).Body.GetProperty("id").GetInt32();

        // Nothing was notified, so cancel and delete both succeed.
        var cancel = await SendAsync(client, HttpMethod.Post, $"api/v1/ambulancerequest/CancelAmbulanceNotification/{id}");
        var delete = await SendAsync(client, HttpMethod.Delete, $"api/v1/ambulancerequest/Delete/{id}");
        // After the delete the id names nothing, and a second cancel answers NoContent.
        var unknown = await SendAsync(client, HttpMethod.Post, $"api/v1/ambulancerequest/CancelAmbulanceNotification/{id}");

        Assert.Equal(HttpStatusCode.OK, cancel.Status);
        Assert.Equal(HttpStatusCode.OK, delete.Status);
        Assert.Equal(HttpStatusCode.NoContent, unknown.Status);
    }

    [Theory]
    [InlineData("commandCenter", "CommandCenterRequired")]
    [InlineData("transferringClinicId", "TransferringClinicRequired")]
    [InlineData("requestedMedicalProcedures", "RequestedMedicalProceduresRequired")]
    [InlineData("isConfirmedCase", "AcceptingHospitalRequired")]
    public async Task Ambulance_request_without_a_required_field_is_refused(string field, string message)
    {
        var (_, visitId, _, _) = await StayAsync();
        using var client = _api.NewClient(withToken: true);
        // Each case starts from a full, valid body and changes only one key.
        var body = Request(visitId);
        // A confirmed case (1) needs the accepting hospital; the other fields are left out.
        body[field] = field == "isConfirmedCase" ? 1 : null;

        var response = await SendAsync(client, HttpMethod.Post, "api/v1/ambulancerequest/Add", body);

        // Comparing a tuple reports the status and the title together in one failure message.
        Assert.Equal((HttpStatusCode.BadRequest, message), (response.Status, response.Body.GetProperty("title").GetString()));
    }
}
