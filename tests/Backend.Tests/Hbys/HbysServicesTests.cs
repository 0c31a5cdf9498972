// 001's services on a module host: constants (SABITLER), program constants (PROGRAM_SABITLERI), parameters
// (RALDEZA_PARAMETRE), cultures (RALDEZA_DB_CULTURE) and e-mail, each reading the rows the test makes.
using System.Net;
using System.Net.Http.Json;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Backend.Tests.Hbys;

/// <summary>
/// Each test inserts its own rows under a random institution or name key and deletes them in
/// finally. The first two tests go through HTTP with a signed-in user. The rest resolve the core
/// services from a scope of the host's container.
/// </summary>
public class HbysServicesTests : IClassFixture<HbysHostFixture>
{
    private readonly HbysTestHost _host;

    public HbysServicesTests(HbysHostFixture fixture) => _host = fixture.Host;

    [Fact]
    public async Task SignedInUser_ReadsTheConstantsOfItsInstitution()
    {
        int institution = TestDb.NewId();
        int user = await HbysHostFixture.CreateUserAsync(institution);
        // SMTP_SERVER of this SABITLER row is what the constant probe must return, and the
        // PROGRAM_SABITLERI row feeds the program-constant probe.
        await HbysHostFixture.CreateSabitAsync(institution, "smtp.kurum.test", 25);
        await TestDb.ExecAsync(
            "INSERT INTO \"PROGRAM_SABITLERI\" (\"SABIT_KURUM_ID\", \"PARAMETRE_ADI\", \"PARAMETRE_DEGER\") VALUES ({0}, 'KLINIK_SEYIR_NOTU', 'Seyir notu')",
            institution);
        try
        {
            string token = await AuthApiFixture.SignInAsync("u" + user, "pw");

            // The probe passes only the lower-case name to IConstantsSvc, so the institution has
            // to come from the signed-in user; the value is read from the SMTP_SERVER column.
            var constant = await HbysAuthorizationTests.SendAsync(_host.Client, "api/v1/hbysprobe/constant/smtp_server", token);
            var programConstant = await HbysAuthorizationTests.SendAsync(_host.Client, "api/v1/hbysprobe/programconstant/KLINIK_SEYIR_NOTU", token);

            Assert.Equal("smtp.kurum.test", (await constant.Content.ReadFromJsonAsync<ProbeResult>())!.Value);
            Assert.Equal("Seyir notu", (await programConstant.Content.ReadFromJsonAsync<ProbeResult>())!.Value);
        }
        finally
        {
            await HbysHostFixture.DeleteInstitutionRowsAsync(institution);
        }
    }

    [Fact]
    public async Task EmailSvc_SendsThroughTheSmtpServerOfTheInstitution()
    {
        using var sink = new SmtpSink();
        int institution = TestDb.NewId();
        int user = await HbysHostFixture.CreateUserAsync(institution);
        await HbysHostFixture.CreateSabitAsync(institution, "127.0.0.1", sink.Port);
        try
        {
            string token = await AuthApiFixture.SignInAsync("u" + user, "pw");

            var response = await HbysAuthorizationTests.SendAsync(_host.Client, "api/v1/hbysprobe/mail", token,
                JsonContent.Create(new MailRequest { Subject = "Konsultasyon", Body = "Hasta 12 icin istem", To = "doktor@example.test" }));

            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            // Waits up to ten seconds for a captured message, in case delivery ends after the HTTP
            // answer.
            Assert.True(sink.Messages.TryTake(out var message, TimeSpan.FromSeconds(10)));
            // The expected sender is the MAIL_KULLANICI_ADI value that CreateSabitAsync writes, in
            // angle brackets.
            Assert.Equal("<hbys@example.test>", message.From);
            Assert.Equal(new[] { "<doktor@example.test>" }, message.To);
            Assert.Contains("Subject: Konsultasyon", message.Data);
            Assert.Contains("Hasta 12 icin istem", message.Data);
        }
        finally
        {
            await HbysHostFixture.DeleteInstitutionRowsAsync(institution);
        }
    }

    [Fact]
    public async Task ConstantsCore_ReadsTheSabitlerColumnOfTheName_WithDefaultsAndTypes()
    {
        int institution = TestDb.NewId();
        await HbysHostFixture.CreateSabitAsync(institution, "smtp.kurum.test", 2525, ssl: "T");
        try
        {
            // Resolved from a scope with no request and no signed-in user, so each call passes the
            // institution key itself.
            using var scope = _host.Services.CreateScope();
            var constants = scope.ServiceProvider.GetRequiredService<IConstantsCoreSvc>();

            // Names match columns whatever their case, so smtp_port and SMTP_SERVER both resolve.
            // The SSL flag stored as T reads as true.
            Assert.Equal(2525, await constants.GetAsIntAsync(institution, "smtp_port"));
            Assert.True(await constants.GetAsBooleanAsync(institution, "smtp_ssl_kullan"));
            Assert.Equal("smtp.kurum.test", await constants.GetAsStringAsync(institution, "SMTP_SERVER"));
            // A fresh institution key has no SABITLER row, so the given default of 587 comes back.
            Assert.Equal(587, await constants.GetAsIntAsync(TestDb.NewId(), "smtp_port", 587));
            // The name selects a column, so a name that carries SQL text must be refused with
            // ArgumentException.
            await Assert.ThrowsAsync<ArgumentException>(() => constants.GetAsync(institution, "smtp_port; drop table x"));
        }
        finally
        {
            await HbysHostFixture.DeleteInstitutionRowsAsync(institution);
        }
    }

    [Fact]
    public async Task ProgramConstantsCore_ReadsWhatItWrites()
    {
        int institution = TestDb.NewId();
        try
        {
            using var scope = _host.Services.CreateScope();
            var programConstants = scope.ServiceProvider.GetRequiredService<IProgramConstantsCoreSvc>();

            // Values are written through SetAsync and read back through the typed getters. The
            // unknown name YOK_BOYLE_SABIT returns its default of 3.
            await programConstants.SetAsync(institution, "WEB_SAYFA_BAZLI_YETKI_DEVREDE", true, "test");
            await programConstants.SetAsync(institution, "USS_SVC_URL", "http://127.0.0.1:5104/uss", "test");

            Assert.True(await programConstants.GetAsBooleanAsync(institution, "WEB_SAYFA_BAZLI_YETKI_DEVREDE"));
            Assert.Equal("http://127.0.0.1:5104/uss", await programConstants.GetAsStringAsync(institution, "USS_SVC_URL"));
            Assert.Equal(3, await programConstants.GetAsIntAsync(institution, "YOK_BOYLE_SABIT", 3));

            await programConstants.SetAsync(institution, "USS_SVC_URL", "http://127.0.0.1:5105/uss", "test"); // a second row broke its key
            Assert.Equal("http://127.0.0.1:5105/uss", await programConstants.GetAsStringAsync(institution, "USS_SVC_URL"));
        }
        finally
        {
            await HbysHostFixture.DeleteInstitutionRowsAsync(institution);
        }
    }

    [Fact]
    public async Task ParametersAndCultures_ReadTheirTables()
    {
        // RALDEZA_PARAMETRE and RALDEZA_DB_CULTURE rows carry no institution. Random suffixes keep
        // the name and the culture unique, and the finally block deletes the rows by those values.
        string parameter = "TEST_PARAM_" + TestDb.NewId();
        string culture = "zz-" + TestDb.NewId();
        await TestDb.ExecAsync("INSERT INTO \"RALDEZA_PARAMETRE\" (\"AD\", \"DEGER\") VALUES ({0}, '42')", parameter);
        await TestDb.ExecAsync("INSERT INTO \"RALDEZA_DB_CULTURE\" (\"ADI\", \"CULTURE\", \"AKTIF\") VALUES ('Test', {0}, 0)", culture);
        try
        {
            using var scope = _host.Services.CreateScope();
            var parameters = scope.ServiceProvider.GetRequiredService<IParametersSvc>();
            var cultures = scope.ServiceProvider.GetRequiredService<ICultureSvc>();

            // DEGER holds the text 42 and comes back as an int. A name with no row returns the
            // given default of -1.
            Assert.Equal(42, await parameters.GetAsIntAsync(parameter));
            Assert.Equal(-1, await parameters.GetAsIntAsync(parameter + "_YOK", -1));
            // The inserted culture is inactive (AKTIF 0), so GetAll must list inactive cultures
            // too.
            Assert.Contains(await cultures.GetAll(), c => c.Culture == culture && c.Aktif == 0);
        }
        finally
        {
            await TestDb.ExecAsync("DELETE FROM \"RALDEZA_PARAMETRE\" WHERE \"AD\" = {0}", parameter);
            await TestDb.ExecAsync("DELETE FROM \"RALDEZA_DB_CULTURE\" WHERE \"CULTURE\" = {0}", culture);
        }
    }
}
