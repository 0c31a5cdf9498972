/*
 * Tests the patient document and patient service endpoints over HTTP. The document test posts a
 * multipart form with one file, then reads, lists and deletes the attachment. The service tests
 * seed HizmetKalemi, HizmetKontrol and YuklenenHizmet rows straight into the database, charge
 * services through the API, and check what the listing, search, check and delete endpoints return.
 * ServiceItemAsync and Charge build the item rows and request bodies that the charging tests
 * share. Each test makes its own stay through PatientRows.StayAsync and reads back only that
 * stay's rows.
 */
using System.Net;
using System.Net.Http.Headers;
using Lanronix.SivitCare.Ef.Entities;
using Microsoft.EntityFrameworkCore;
using Xunit;
using static Backend.Tests.SivitCare.Patients.PatientRows;

namespace Backend.Tests.SivitCare.Patients;

/// <summary>PatientDocument (documents and attachments in DocContext) and PatientService (services charged to the
/// stay), over HTTP on the running SivitCare API.</summary>
[Collection("SivitCareApi")]
public class DocumentServiceTests
{
    private readonly SivitCareApiFixture _api;

    public DocumentServiceTests(SivitCareApiFixture api) => _api = api;

    [Fact]
    public async Task Document_is_stored_with_its_attachment_which_can_be_read_and_deleted()
    {
        // Pins a mended slip: the attachments were written with BELGE_NO 0, before the document had its number.
        var (patientId, visitId, _, _) = await StayAsync();
        using var client = _api.NewClient(withToken: true);
        // The form fields are preRegisterId and description, and the file goes under
        // "attachments"; these are the part names the endpoint binds.
        using var form = new MultipartFormDataContent
        {
            { new StringContent(visitId.ToString()), "preRegisterId" },
            { new StringContent("Epikriz"), "description" }
        };
        // The same UTF-8 bytes are compared with the base64 "doc" value of the attachment read
        // further down.
        var file = new ByteArrayContent("epikriz metni"u8.ToArray());
        file.Headers.ContentType = new MediaTypeHeaderValue("text/plain");
        form.Add(file, "attachments", "epikriz.txt");

        // Posted with PostAsync directly rather than SendAsync, because the body is multipart
        // rather than an object, and the reply is parsed by hand.
        using var response = await client.PostAsync("api/v1/patientdocument", form);
        var created = System.Text.Json.JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement;
        var attachment = Assert.Single(created.GetProperty("attachments").EnumerateArray());
        int attachmentId = attachment.GetProperty("id").GetInt32();
        var list = await SendAsync(client, HttpMethod.Get, $"api/v1/patientdocument/all/withoutdoc?patientId={patientId}&preRegisterId={visitId}");
        var read = await SendAsync(client, HttpMethod.Get, $"api/v1/patientdocument/attachment/{attachmentId}");
        var deleted = await SendAsync(client, HttpMethod.Delete, $"api/v1/patientdocument/attachment/{attachmentId}");
        // A second delete of the same attachment must answer NotFound.
        var deletedAgain = await SendAsync(client, HttpMethod.Delete, $"api/v1/patientdocument/attachment/{attachmentId}");
        var afterDelete = await SendAsync(client, HttpMethod.Get, $"api/v1/patientdocument/all/withoutdoc?patientId={patientId}&preRegisterId={visitId}");
        // This visit id is not created by any test, and the listing must answer NoContent for it.
        var ofAnUnknownVisit = await SendAsync(client, HttpMethod.Get, "api/v1/patientdocument/all/withoutdoc?patientId=0&preRegisterId=2147483000");

        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        Assert.Equal("epikriz.txt", attachment.GetProperty("name").GetString());
        Assert.Equal("Epikriz", Assert.Single(list.Body.EnumerateArray()).GetProperty("description").GetString());
        Assert.Equal("epikriz metni"u8.ToArray(), read.Body.GetProperty("doc").GetBytesFromBase64());
        Assert.Equal(HttpStatusCode.OK, deleted.Status);
        Assert.Equal(HttpStatusCode.NotFound, deletedAgain.Status);
        // the deleted attachment was still listed, and a visit that is not there listed every patient's documents
        Assert.Empty(Assert.Single(afterDelete.Body.EnumerateArray()).GetProperty("attachments").EnumerateArray());
        Assert.Equal(HttpStatusCode.NoContent, ofAnUnknownVisit.Status);
    }

    [Fact]
    public async Task Services_of_the_stay_are_listed_by_protocol_and_searched()
    {
        var (_, visitId, _, protocolNo) = await StayAsync();
        // A unique code lets the search below match this row alone, even with other tests' items
        // in the same database.
        string code = Unique("H");
        int serviceId;
        await using (var context = SivitCareApiFixture.NewContext())
        {
            var item = new HizmetKalemi { HizmetKodu = code, TetkikIsmi = "Yoğun bakım günü" };
            context.HizmetKalemi.Add(item);
            // Saved first, so item.Id is set before the service row refers to it through
            // TetkikKodu.
            await context.SaveChangesAsync();
            var service = new YuklenenHizmet
            {
                OnkayitId = visitId, TetkikKodu = item.Id, Adet = 1, Fiyat = 250, IslemTarihi = DateTime.Now, KurumHasta = "H",
                ProtokolNo = protocolNo, YatPol = "Y", IslemYapan = _api.UserId
            };
            context.YuklenenHizmet.Add(service);
            await context.SaveChangesAsync();
            serviceId = service.Id;
        }
        using var client = _api.NewClient(withToken: true);

        // yatPol=Y matches the YatPol stored on the row. The list is asserted to hold just the one
        // service of this protocol.
        var all = await SendAsync(client, HttpMethod.Get, $"api/v1/patientservice/all?protocolNo={protocolNo}&yatPol=Y&type=10");
        var search = await SendAsync(client, HttpMethod.Get, $"api/v1/patientservice/all?protocolNo={protocolNo}&type=10&searchKey={code}");
        var byId = await SendAsync(client, HttpMethod.Get, $"api/v1/patientservice/{serviceId}");

        var listed = Assert.Single(all.Body.EnumerateArray());
        Assert.Equal((serviceId, code, visitId), (listed.GetProperty("id").GetInt32(), listed.GetProperty("code").GetString(), listed.GetProperty("preRegisterId").GetInt32()));
        Assert.Single(search.Body.EnumerateArray());
        // The price read back is the 250 stored in Fiyat.
        Assert.Equal(250, byId.Body.GetProperty("price").GetInt32());
    }

    /// <summary>A service item (HIZMET_KALEMI) to charge; a HIZMET_KONTROL row until <paramref name="heldUntil"/>, when given.</summary>
    private static async Task<int> ServiceItemAsync(DateTime? heldUntil = null)
    {
        await using var context = SivitCareApiFixture.NewContext();
        // Two prices are set with AktifFiyat 2. The charge test below expects 1200, the second
        // price, for a charged service.
        var item = new HizmetKalemi { HizmetKodu = Unique("H"), TetkikIsmi = "Yoğun bakım günü", Fiyat1 = 900, Fiyat2 = 1200, AktifFiyat = 2 };
        context.HizmetKalemi.Add(item);
        await context.SaveChangesAsync();
        if (heldUntil != null)
        {
            // The control row holds this item until heldUntil, with Aciklama as the reason given
            // back when a charge is refused.
            context.HizmetKontrol.Add(new HizmetKontrol { HizmetKodu = item.Id, BitisZamani = heldUntil, Aciklama = "Günde bir kez", RaldezaLastUpdate = DateTime.Now });
            await context.SaveChangesAsync();
        }
        return item.Id;
    }

    /// <summary>
    /// Builds one service entry per item id, each dated five minutes ago with doctorId and
    /// serviceType set to 0.
    /// </summary>
    private static object Charge(int visitId, params int[] itemIds) => new
    {
        preRegisterId = visitId,
        services = itemIds.Select(id => new { serviceId = id, doctorId = 0, date = DateTime.Now.AddMinutes(-5), serviceType = 0 })
    };

    [Fact]
    public async Task Services_are_charged_to_the_stay_through_the_hbys_api_except_one_held_by_its_control()
    {
        var (_, visitId, _, protocolNo) = await StayAsync();
        // One plain item and one held for six hours, both charged in a single request.
        int item = await ServiceItemAsync(), held = await ServiceItemAsync(heldUntil: DateTime.Now.AddHours(6));
        using var client = _api.NewClient(withToken: true);

        var created = await SendAsync(client, HttpMethod.Post, "api/v1/patientservice", Charge(visitId, item, held));
        var all = await SendAsync(client, HttpMethod.Get, $"api/v1/patientservice/all?protocolNo={protocolNo}&yatPol=Y&type=10");

        // The reply holds one message per refused service, in the form "Service Id: {id} |
        // Message: {reason}". Here only the held item appears.
        Assert.Equal($"Service Id: {held} | Message: Günde bir kez", Assert.Single(created.Body.EnumerateArray()).GetString());
        var charged = Assert.Single(all.Body.EnumerateArray());
        // Only the free item was charged: it is the single listed row, for this visit, priced at
        // 1200.
        Assert.Equal((item, visitId, 1200), (charged.GetProperty("serviceId").GetInt32(), charged.GetProperty("preRegisterId").GetInt32(), charged.GetProperty("price").GetInt32()));
    }

    [Fact]
    public async Task Service_check_passes_an_open_stay_and_refuses_a_locked_file_with_the_hbys_reason()
    {
        var (_, visitId, _, _) = await StayAsync();
        int item = await ServiceItemAsync();
        using var client = _api.NewClient(withToken: true);

        var open = await SendAsync(client, HttpMethod.Post, "api/v1/patientservice/check", Charge(visitId, item));
        await using (var context = SivitCareApiFixture.NewContext())
            await context.Onkayit.Where(o => o.Id == visitId).ExecuteUpdateAsync(u => u.SetProperty(o => o.DosyaKilitli, 1));
        var locked = await SendAsync(client, HttpMethod.Post, "api/v1/patientservice/check", Charge(visitId, item));

        Assert.True(open.Body.GetProperty("islem").GetBoolean());
        // The locked file comes back as a 500 whose title carries the reason text.
        Assert.Equal((HttpStatusCode.InternalServerError, "Hasta dosyası kilitli."), (locked.Status, locked.Body.GetProperty("title").GetString()));
    }

    [Fact]
    public async Task Charged_service_is_deleted_through_the_hbys_api_and_then_unknown()
    {
        var (_, visitId, _, _) = await StayAsync();
        using var client = _api.NewClient(withToken: true);
        await SendAsync(client, HttpMethod.Post, "api/v1/patientservice", Charge(visitId, await ServiceItemAsync()));
        int id;
        await using (var context = SivitCareApiFixture.NewContext())
            id = context.YuklenenHizmet.Single(y => y.OnkayitId == visitId).Id;

        var deleted = await SendAsync(client, HttpMethod.Delete, $"api/v1/patientservice/{id}");
        var again = await SendAsync(client, HttpMethod.Delete, $"api/v1/patientservice/{id}");

        Assert.Equal(HttpStatusCode.OK, deleted.Status);
        await using (var context = SivitCareApiFixture.NewContext())
            Assert.False(context.YuklenenHizmet.Any(y => y.OnkayitId == visitId));
        // Once the row is gone, a second delete of the same id answers NotFound.
        Assert.Equal(HttpStatusCode.NotFound, again.Status);
    }

    [Theory]
    [InlineData("api/v1/patientservice/all?protocolNo=1&type=10&searchKey=ab", HttpStatusCode.BadRequest)]
    [InlineData("api/v1/patientservice/all?protocolNo=-5&type=10", HttpStatusCode.NotFound)]
    [InlineData("api/v1/patientdocument/2147483000", HttpStatusCode.NoContent)]
    public async Task Service_and_document_reads_of_bad_or_unknown_keys_are_refused(string path, HttpStatusCode expected)
    {
        using var client = _api.NewClient(withToken: true);

        var response = await SendAsync(client, HttpMethod.Get, path);

        Assert.Equal(expected, response.Status);
    }
}
