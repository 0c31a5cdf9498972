/*
 * Drives the SivitCare monitoring endpoints over HTTP with a token-bearing client. It covers the
 * device catalogue, device-to-vital code mapping, attaching devices to a stay, and the gateway's
 * data transfer. Devices are created through the API with unique serials, while stays, vital
 * definitions and bed rows are written straight to the database through MonitoringRows and the
 * fixture context. The ReadAsync helper fails the test on any non-success status, so chained calls
 * assert success on their own.
 */
using System.Net;
using Lanronix.SivitCare.Ef.Entities;
using Lanronix.SivitCare.Ef.Entities.Enums;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace Backend.Tests.SivitCare.Monitoring;

/// <summary>Device catalogue, device-to-vital mapping, devices on a stay and the device gateway push, over HTTP.</summary>
[Collection("SivitCareApi")]
public class DeviceJobsTests
{
    private readonly SivitCareApiFixture _api;

    public DeviceJobsTests(SivitCareApiFixture api) => _api = api;

    /// <summary>
    /// Creates an active catalogue device with a unique serial and returns its generated deviceId.
    /// pcName stays null unless a gateway name is given.
    /// </summary>
    private async Task<int> NewDeviceAsync(HttpClient client, DeviceType type, string pcName = null)
    {
        var device = await (await client.PostJsonAsync("api/v1/device",
            new { model = "IntelliVue", serialNo = MonitoringRows.Unique("SN"), deviceType = (int)type, trademark = "Philips", active = true, pcName })).ReadAsync();
        return device.GetProperty("deviceId").GetInt32();
    }

    [Fact]
    public async Task Device_catalogue_stores_a_device_and_summarises_its_model()
    {
        using var client = _api.NewClient(withToken: true);

        int id = await NewDeviceAsync(client, DeviceType.Bed);
        var edited = await (await client.PutJsonAsync($"api/v1/device/{id}",
            new { model = "Evita", serialNo = MonitoringRows.Unique("SN"), deviceType = (int)DeviceType.Bed, active = false })).ReadAsync();
        // Contains is used because other rows may also summarise under "Evita". The deactivated
        // device must count as one passive device.
        var detail = await (await client.GetAsync($"api/v1/device/summarydetail/{DeviceType.Bed}")).ReadAsync();

        Assert.False(edited.GetProperty("active").GetBoolean());
        Assert.Contains(detail.EnumerateArray(), d => d.GetProperty("modelName").GetString() == "Evita" && d.GetProperty("passiveCount").GetInt32() == 1);
    }

    [Theory]
    [InlineData("duplicate serial", HttpStatusCode.Conflict)]
    [InlineData("no model", HttpStatusCode.BadRequest)]
    [InlineData("unknown id", HttpStatusCode.NotFound)]
    public async Task Device_catalogue_refuses(string @case, HttpStatusCode expected)
    {
        using var client = _api.NewClient(withToken: true);
        string serial = MonitoringRows.Unique("SN");
        // This first device claims the serial, so the "duplicate serial" case gets Conflict. Its
        // own response is not checked.
        await client.PostJsonAsync("api/v1/device", new { model = "M", serialNo = serial, deviceType = 0 });

        var response = @case switch
        {
            "duplicate serial" => await client.PostJsonAsync("api/v1/device", new { model = "M", serialNo = serial, deviceType = 0 }),
            "no model" => await client.PostJsonAsync("api/v1/device", new { serialNo = MonitoringRows.Unique("SN"), deviceType = 0 }),
            _ => await client.DeleteAsync("api/v1/device/2000000000")
        };

        Assert.Equal(expected, response.StatusCode);
    }

    [Fact]
    public async Task Device_vital_maps_a_device_code_to_a_vital_definition()
    {
        using var client = _api.NewClient(withToken: true);
        int device = await NewDeviceAsync(client, DeviceType.Monitor);
        int vital = await MonitoringRows.NewDefinitionAsync(VitalType.Vital, name: "Nabız");

        await (await client.PostJsonAsync("api/v1/devicevital",
            new { deviceId = device, vitalId = vital, vitalDeviceCode = "HR", recordDate = MonitoringRows.At(DateTime.Now), active = true })).ReadAsync();
        // The same device, vital and code a second time is refused with Conflict, and only one
        // mapping is listed.
        var again = await client.PostJsonAsync("api/v1/devicevital",
            new { deviceId = device, vitalId = vital, vitalDeviceCode = "HR", recordDate = MonitoringRows.At(DateTime.Now) });
        var list = await (await client.GetAsync($"api/v1/devicevital/all/{device}")).ReadAsync();

        Assert.Equal(HttpStatusCode.Conflict, again.StatusCode);
        var row = Assert.Single(list.EnumerateArray());
        Assert.Equal("Nabız", row.GetProperty("vitalName").GetString());
        Assert.Equal("HR", row.GetProperty("vitalDeviceCode").GetString());
    }

    [Fact]
    public async Task Device_vital_validator_demands_a_record_date()
    {
        using var client = _api.NewClient(withToken: true);

        // The body lacks recordDate, and the 400 body names RecordDate.
        var response = await client.PostJsonAsync("api/v1/devicevital", new { deviceId = 1, vitalId = 1, vitalDeviceCode = "HR" });

        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        Assert.Contains("RecordDate", await response.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task Patient_device_attaches_one_device_of_a_type_and_detaches_it()
    {
        using var client = _api.NewClient(withToken: true);
        var stay = await MonitoringRows.NewStayAsync();
        int first = await NewDeviceAsync(client, DeviceType.Monitor), second = await NewDeviceAsync(client, DeviceType.Monitor);

        var attached = await (await client.PostJsonAsync("api/v1/patientdevice", new { preRegisterId = stay.Id, deviceId = first })).ReadAsync();
        // Both devices are Monitor, so a second device of the same type on the stay is refused
        // with Conflict.
        var sameType = await client.PostJsonAsync("api/v1/patientdevice", new { preRegisterId = stay.Id, deviceId = second });
        var connected = await (await client.GetAsync($"api/v1/patientdevice/all/{stay.Id}?onlyConnected=true")).ReadAsync();
        var detach = await client.DeleteAsync($"api/v1/patientdevice/{attached.GetProperty("id").GetInt32()}");
        // Once the only device is detached, the connected list answers NoContent instead of an
        // empty array.
        var afterwards = await client.GetAsync($"api/v1/patientdevice/all/{stay.Id}?onlyConnected=true");

        Assert.Equal(HttpStatusCode.Conflict, sameType.StatusCode);
        Assert.Equal(first, Assert.Single(connected.EnumerateArray()).GetProperty("device").GetProperty("deviceId").GetInt32());
        Assert.Equal(HttpStatusCode.OK, detach.StatusCode);
        Assert.Equal(HttpStatusCode.NoContent, afterwards.StatusCode);
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync("api/v1/patientdevice/all/2000000000")).StatusCode);
    }

    [Fact]
    public async Task Data_transfer_lists_the_gateway_devices_and_stores_their_vitals_and_lab_results()
    {
        using var client = _api.NewClient(withToken: true);
        string pc = MonitoringRows.Unique("GW");
        int device = await NewDeviceAsync(client, DeviceType.Monitor, pc);
        int vital = await MonitoringRows.NewDefinitionAsync(VitalType.Vital);
        string loinc = MonitoringRows.Unique("L")[..12];
        int lab = await MonitoringRows.NewDefinitionAsync(VitalType.Lab, loinc: loinc);
        await (await client.PostJsonAsync("api/v1/devicevital",
            new { deviceId = device, vitalId = vital, vitalDeviceCode = "HR", recordDate = MonitoringRows.At(DateTime.Now), active = true })).ReadAsync();
        var stay = await MonitoringRows.NewStayAsync();
        // A random bed id keeps this bed row apart from other tests' beds.
        int bed = Random.Shared.Next(100_000_000, 2_000_000_000);
        await using (var context = SivitCareApiFixture.NewContext())
        {
            // The device stands at the bed of the stay (ONKAYIT.ODA_NO = YB_YATAK_DETAY.YATAK_ID).
            context.YbYatakDetay.Add(new YbYatakDetay { YatakId = bed, CihazId = device });
            (await context.Onkayit.FirstAsync(o => o.Id == stay.Id)).OdaNo = bed;
            await context.SaveChangesAsync();
        }

        // The gateway lists its devices by pcName, along with each mapped vital's device codes.
        var devices = await (await client.GetAsync($"api/v1/datatransfer/device?value={pc}")).ReadAsync();
        // The empty result is expected not to be stored, so only "97" reaches the history.
        await (await client.PostJsonAsync("api/v1/datatransfer/vital",
            new { deviceId = device, vitalResult = new[] { new { vitalId = vital, result = "97" }, new { vitalId = vital, result = "" } } })).ReadAsync();
        await (await client.PostJsonAsync("api/v1/datatransfer/labresult",
            new { visitId = stay.Id, loincCode = loinc, value = "4", date = MonitoringRows.At(DateTime.Now.AddMinutes(-5)) })).ReadAsync();
        // Checked last. A device id with no catalogue row answers NotFound.
        var unknownDevice = await client.PostJsonAsync("api/v1/datatransfer/vital", new { deviceId = 2000000000, vitalResult = Array.Empty<object>() });

        var codes = Assert.Single(devices.EnumerateArray()).GetProperty("vitals")[0].GetProperty("codes");
        Assert.Equal("HR", codes[0].GetString());
        await using var check = SivitCareApiFixture.NewContext();
        var rows = await check.YbIzlemGecmis.Where(g => g.OnkayitId == stay.Id).OrderBy(g => g.Id).ToListAsync();
        // Null ids map to 0. The lab row is expected with CihazId -1, and the vital row with the
        // device and definition ids.
        Assert.Equal(new[] { ("97", device, vital), ("4", -1, lab) }, rows.Select(r => (r.Deger, r.CihazId ?? 0, r.IzlemTanimId ?? 0)));
        // Both the pushed vital and the lab result are stored under the stay's inpatient protocol
        // number.
        Assert.All(rows, r => Assert.Equal(stay.Protocol, r.ProtokolNo));
        Assert.Equal(HttpStatusCode.NotFound, unknownDevice.StatusCode);
    }
}
