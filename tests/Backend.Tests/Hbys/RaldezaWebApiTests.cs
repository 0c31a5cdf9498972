// LanroNix.AspNetCore alone: RaldezaStatus answers, controller routes and API versions.
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using Xunit;

namespace Backend.Tests.Hbys;

/// <summary>
/// Starts one framework host per test class through HbysTestHost.StartFrameworkAsync. xUnit calls
/// InitializeAsync before the class's first test and DisposeAsync after its last, so Host stays
/// null until then.
/// </summary>
public sealed class FrameworkHostFixture : IAsyncLifetime
{
    public HbysTestHost Host { get; private set; }

    public async Task InitializeAsync() => Host = await HbysTestHost.StartFrameworkAsync();

    public async Task DisposeAsync() => await Host.DisposeAsync();
}

/// <summary>
/// Every test of the class shares the fixture's host and its HttpClient, so all requests go to the
/// same running server.
/// </summary>
public class RaldezaWebApiTests : IClassFixture<FrameworkHostFixture>
{
    private readonly HttpClient _client;

    public RaldezaWebApiTests(FrameworkHostFixture fixture) => _client = fixture.Host.Client;

    /// <summary>
    /// Each row gives a status code, a value and the expected answer. A null value under 200
    /// becomes 204 No Content, and 204 stays empty even when a value is given.
    /// </summary>
    [Theory]
    [InlineData(200, "a", HttpStatusCode.OK)]
    [InlineData(201, "a", HttpStatusCode.Created)]
    [InlineData(200, null, HttpStatusCode.NoContent)]
    [InlineData(204, "a", HttpStatusCode.NoContent)]
    public async Task RaldezaStatus_Success_AnswersWithTheResult(int code, string value, HttpStatusCode expected)
    {
        // With no value, the query string is left off entirely. For example, (201, "a") requests
        // api/v1/statusprobe/201?value=a and (200, null) requests api/v1/statusprobe/200.
        var response = await _client.GetAsync($"api/v1/statusprobe/{code}" + (value == null ? "" : "?value=" + value));

        Assert.Equal(expected, response.StatusCode);
        // A 204 answer must carry an empty body; any other success is read as a ProbeResult whose
        // Value must echo the query value.
        if (expected == HttpStatusCode.NoContent)
            Assert.Equal("", await response.Content.ReadAsStringAsync());
        else
            Assert.Equal(value, (await response.Content.ReadFromJsonAsync<ProbeResult>())!.Value);
    }

    [Theory]
    [InlineData(400)]
    [InlineData(401)]
    [InlineData(403)]
    [InlineData(404)]
    [InlineData(424)]
    [InlineData(500)]
    public async Task RaldezaStatus_Failure_IsProblemDetailsWithMsgAndDetail(int code)
    {
        var response = await _client.GetAsync($"api/v1/statusprobe/{code}?value=a");

        // Each failure code must come back unchanged as the HTTP status, as problem+json, with a
        // title and detail built from the code. For example, 404 gives "msg 404" and "detail 404".
        Assert.Equal(code, (int)response.StatusCode);
        Assert.Equal("application/problem+json", response.Content.Headers.ContentType!.MediaType);
        var problem = JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement;
        Assert.Equal(code, problem.GetProperty("status").GetInt32());
        Assert.Equal("msg " + code, problem.GetProperty("title").GetString());
        Assert.Equal("detail " + code, problem.GetProperty("detail").GetString());
    }

    [Fact]
    public async Task RaldezaStatus_RefusalUnderA2xxCode_AnswersWithTheStatusNotNoContent()
    {
        // The refused probe must answer 200 with a body whose isSuccess is false, rather than an
        // empty 204.
        var response = await _client.GetAsync("api/v1/statusprobe/refused");

        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        var body = JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement;
        Assert.False(body.GetProperty("isSuccess").GetBoolean());
        Assert.Equal("NOT_ACTIVE", body.GetProperty("detail").GetString());
    }

    [Fact]
    public async Task RaldezaStatus_PlainSuccess_AnswersWithTheStatus()
    {
        var response = await _client.GetAsync("api/v1/statusprobe/plain/202");

        Assert.Equal(HttpStatusCode.Accepted, response.StatusCode);
        var body = JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement;
        Assert.True(body.GetProperty("isSuccess").GetBoolean());
        Assert.Equal(202, body.GetProperty("code").GetInt32());
        Assert.Equal("msg 202", body.GetProperty("msg").GetString());
    }

    /// <summary>
    /// The same action path is reachable under v1 and v2, and each answers its own value. v3 and
    /// the path with no version answer 404; a null value marks those rows, whose body must be
    /// problem+json.
    /// </summary>
    [Theory]
    [InlineData("api/v1/versionprobe/same", HttpStatusCode.OK, "v1")]
    [InlineData("api/v2/versionprobe/same", HttpStatusCode.OK, "v2")]
    [InlineData("api/v3/versionprobe/same", HttpStatusCode.NotFound, null)]
    [InlineData("api/versionprobe/same", HttpStatusCode.NotFound, null)]
    public async Task Routes_AreVersionedPerAction(string path, HttpStatusCode expected, string value)
    {
        var response = await _client.GetAsync(path);

        Assert.Equal(expected, response.StatusCode);
        if (value != null)
            Assert.Equal(value, (await response.Content.ReadFromJsonAsync<ProbeResult>())!.Value);
        else
            Assert.Equal("application/problem+json", response.Content.Headers.ContentType!.MediaType);
    }
}
