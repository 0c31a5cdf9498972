// 001's authorization on a module host: the JWT of the auth gateway stand-in, its session and module checks, the
// problem details answers, the claims a module reads, and the culture of the request.
using System.Net;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Security.Claims;
using System.Text;
using System.Text.Json;
using Microsoft.IdentityModel.JsonWebTokens;
using Microsoft.IdentityModel.Tokens;
using Xunit;

namespace Backend.Tests.Hbys;

/// <summary>
/// Each test talks over HTTP to the fixture's shared host or to a host it starts itself. It signs
/// in through AuthApiFixture and removes the rows it inserted in a finally block, so a failed
/// assertion leaves no rows behind.
/// </summary>
public class HbysAuthorizationTests : IClassFixture<HbysHostFixture>
{
    private readonly HbysTestHost _host;

    public HbysAuthorizationTests(HbysHostFixture fixture) => _host = fixture.Host;

    [Fact]
    public async Task RequestWithoutToken_Gets401AsProblemDetails()
    {
        // No Authorization header at all: the answer must still be problem details whose status
        // member repeats 401.
        var response = await _host.Client.GetAsync("api/v1/hbysprobe/whoami");

        Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
        Assert.Equal("application/problem+json", response.Content.Headers.ContentType!.MediaType);
        Assert.Equal(401, JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement.GetProperty("status").GetInt32());
    }

    [Fact]
    public async Task TokenFromTheAuthStandIn_PassesAndCarriesTheUser()
    {
        // Random keys keep these rows apart from seed data and other tests. The SERVIS row gives
        // the department key the name that whoami must report as activeDepartmentName once the
        // user signs in with that department.
        int institution = TestDb.NewId();
        int department = TestDb.NewId();
        int user = await HbysHostFixture.CreateUserAsync(institution, "Ayse Nur Yilmaz");
        await TestDb.ExecAsync("INSERT INTO \"SERVIS\" (\"SIRANO\", \"BOLUMU\") VALUES ({0}, 'Dahiliye')", department);
        try
        {
            string token = await AuthApiFixture.SignInAsync("u" + user, "pw", department);

            var response = await SendAsync(_host.Client, "api/v1/hbysprobe/whoami", token);

            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            var me = JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement;
            // Each value is compared with what CreateUserAsync inserted; the username is u plus
            // the user key, the name the user signed in with.
            Assert.Equal(user, me.GetProperty("userId").GetInt32());
            Assert.Equal(institution, me.GetProperty("institutionId").GetInt32());
            Assert.Equal("u" + user, me.GetProperty("username").GetString());
            Assert.Equal("Ayse Nur Yilmaz", me.GetProperty("fullName").GetString());
            // Only the last word of the full name is expected as the surname.
            Assert.Equal("Yilmaz", me.GetProperty("surname").GetString());
            Assert.Equal("Dahiliye", me.GetProperty("activeDepartmentName").GetString());
        }
        finally
        {
            await HbysHostFixture.DeleteInstitutionRowsAsync(institution);
            // DeleteInstitutionRowsAsync does not touch SERVIS, so its row is deleted by its own
            // key.
            await TestDb.ExecAsync("DELETE FROM \"SERVIS\" WHERE \"SIRANO\" = {0}", department);
        }
    }

    [Theory]
    [InlineData("api/v1/hbysprobe/whoami", HttpStatusCode.Unauthorized)]
    [InlineData("api/v1/hbysprobe/open", HttpStatusCode.OK)]
    public async Task ModuleTheStandInRefuses_Gets401_UnlessTheActionSkipsTheCheck(string path, HttpStatusCode expected)
    {
        int institution = TestDb.NewId();
        int user = await HbysHostFixture.CreateUserAsync(institution);
        try
        {
            string token = await AuthApiFixture.SignInAsync("u" + user, "pw");
            // A second host is configured for module 999, which the auth gateway refuses. The same
            // token gets 401 on whoami, with 999 in the detail, but 200 on open, whose action
            // carries HbysDontCheckModulePermissions. The await using stops this host when the
            // test ends.
            await using var refusedModule = await HbysTestHost.StartHbysAsync(moduleCode: 999);

            var response = await SendAsync(refusedModule.Client, path, token);

            Assert.Equal(expected, response.StatusCode);
            if (expected == HttpStatusCode.Unauthorized)
            {
                var problem = JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement;
                Assert.Contains("999", problem.GetProperty("detail").GetString());
            }
        }
        finally
        {
            await HbysHostFixture.DeleteInstitutionRowsAsync(institution);
        }
    }

    [Fact]
    public async Task TokenSignedWithAnotherKey_Gets401AsProblemDetails()
    {
        // The token is well formed and unexpired but signed with an HMAC key the host does not
        // know, so only the signature check can reject it.
        var foreignKey = new SymmetricSecurityKey(Encoding.UTF8.GetBytes("not-the-key-of-this-hbys-0123456789abcdef"));
        string token = new JsonWebTokenHandler().CreateToken(new SecurityTokenDescriptor
        {
            Subject = new ClaimsIdentity(new[] { new Claim(ClaimTypes.NameIdentifier, "1") }),
            Expires = DateTime.UtcNow.AddMinutes(5),
            SigningCredentials = new SigningCredentials(foreignKey, SecurityAlgorithms.HmacSha256)
        });

        var response = await SendAsync(_host.Client, "api/v1/hbysprobe/whoami", token);

        Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
        Assert.Equal("application/problem+json", response.Content.Headers.ContentType!.MediaType);
        Assert.DoesNotContain(" at ", await response.Content.ReadAsStringAsync()); // the exception's stack trace stays on the server
    }

    [Theory]
    [InlineData(null, "tr-TR")]
    [InlineData("en-US", "en-US")]
    public async Task CultureOfTheRequest_ComesFromTheRaldezaCultureInfoHeader(string header, string expected)
    {
        // The culture action allows anonymous calls, so no token is sent. Without the header the
        // expected culture is tr-TR.
        var request = new HttpRequestMessage(HttpMethod.Get, "api/v1/statusprobe/culture");
        if (header != null)
            request.Headers.Add("RaldezaCultureInfo", header);

        var response = await _host.Client.SendAsync(request);

        Assert.Equal(expected, (await response.Content.ReadFromJsonAsync<ProbeResult>())!.Value);
    }

    /// <summary>
    /// Sends GET when no content is given and POST when it is; every request carries the token as a
    /// Bearer header. HbysServicesTests uses this helper too.
    /// </summary>
    internal static Task<HttpResponseMessage> SendAsync(HttpClient client, string path, string token, HttpContent content = null)
    {
        var request = new HttpRequestMessage(content == null ? HttpMethod.Get : HttpMethod.Post, path) { Content = content };
        request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
        return client.SendAsync(request);
    }
}
