/*
 * Checks permission enforcement with a user written straight into the database who holds a single
 * permission, death view, and who signs in through AuthApiFixture to get a real bearer token. With
 * that token the death record of a new stay may be read, but every write, and every read or write
 * in another area, must answer 403.
 */
using System.Net;
using Backend.Tests.Hbys;
using Lanronix.SivitCare.Ef.Entities;
using Microsoft.EntityFrameworkCore;
using Xunit;
using static Backend.Tests.SivitCare.Patients.PatientRows;

namespace Backend.Tests.SivitCare.Patients;

/// <summary>The [AuthorizePerm] checks on the patient, visit and form controllers: a user who holds SivitCare permissions may do
/// only what they name (403 otherwise).</summary>
[Collection("SivitCareApi")]
public class PermissionTests
{
    private readonly SivitCareApiFixture _api;

    public PermissionTests(SivitCareApiFixture api) => _api = api;

    [Fact]
    public async Task A_user_with_only_the_death_view_permission_may_read_but_not_record_or_refer()
    {
        // A unique login keeps this user apart from the users of other tests.
        string login = Unique("perm");
        await using (var context = SivitCareApiFixture.NewContext())
        {
            var user = new Kullanici { GirisAd = login, GirisSifre = "pw", AdSoyad = "Yetki Deneme", SabitKurumId = 1 };
            context.Kullanicilar.Add(user);
            await context.SaveChangesAsync();
            // The permission row is found by key and module code; FirstAsync throws if none
            // matches.
            int permission = await context.PermissionType.Where(p => p.PermissionKey == "permissions.death:view" && p.ModuleCode == 1001145)
                .Select(p => p.Id).FirstAsync();
            context.UserPermission.Add(new UserPermission { UserId = user.Id, PermissionId = permission });
            await context.SaveChangesAsync();
        }
        // Only the patient and visit ids of the new stay are used.
        var (patientId, visitId, _, _) = await StayAsync();
        // No fixture token: the header set below carries the new user's own token.
        using var client = _api.NewClient(withToken: false);
        client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", await AuthApiFixture.SignInAsync(login, "pw"));

        var read = await SendAsync(client, HttpMethod.Get, $"api/v1/death/patient/{patientId}");
        var record = await SendAsync(client, HttpMethod.Post, "api/v1/death", new { patientId, preRegisterId = visitId });
        var refer = await SendAsync(client, HttpMethod.Get, $"api/v1/referred/all/{patientId}");
        var transfer = await SendAsync(client, HttpMethod.Post, "api/v1/patient/transfer", new { preRegisterId = visitId });
        // these three were open to every signed-in user, or to a user with the view permission alone
        var anamnesis = await SendAsync(client, HttpMethod.Put, "api/v1/anamnesis/UpdateInfo", new { ustId = 12, groupId = 1, patientId, doctorId = 1 });
        var orderDate = await SendAsync(client, HttpMethod.Post, "api/v1/order/updateOrderDate", new { preRegisterId = visitId, date = DateTime.Today, services = new[] { 1 } });
        var clinicalNote = await SendAsync(client, HttpMethod.Get, $"api/v1/doctornote/clinicalnote/{visitId}");
        // the visit's physician and the ICU follow-up were open to every signed-in user
        var physician = await SendAsync(client, HttpMethod.Put, "api/v1/patientvisit/changephysician", new { preRegisterId = visitId, physicianId = 1 });
        var followUp = await SendAsync(client, HttpMethod.Post, "api/v1/icfollowup", new { preRegisterId = visitId, degree = 1 });

        // 204 shows the read passed the permission check and found nothing to return.
        Assert.Equal(HttpStatusCode.NoContent, read.Status);
        // Each of the eight other calls must be refused with 403.
        Assert.All(new[] { record, refer, transfer, anamnesis, orderDate, clinicalNote, physician, followUp }, r => Assert.Equal(HttpStatusCode.Forbidden, r.Status));
    }
}
