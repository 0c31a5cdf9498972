// HbysHostFixture: one HbysTestHost (framework + 001 + 004) for a module that the auth gateway stand-in grants, and
// the rows the Hbys tests make for themselves (each with keys of its own, removed again at the end).
using Xunit;

namespace Backend.Tests.Hbys;

/// <summary>
/// Each test class that takes this fixture gets one host, started before its first test and stopped
/// after its last.
/// </summary>
public sealed class HbysHostFixture : IAsyncLifetime
{
    public HbysTestHost Host { get; private set; }

    public async Task InitializeAsync() => Host = await HbysTestHost.StartHbysAsync();

    public async Task DisposeAsync() => await Host.DisposeAsync();

    /// <summary>A user (KULLANICILAR, TURU 0) of the institution who signs in with name u{id} and password "pw".</summary>
    public static async Task<int> CreateUserAsync(int institutionId, string fullName = "Test Kullanici")
    {
        // The key lies between 1,000,000 and 2,000,000,000, and the sign-in name is built from it,
        // e.g. id 1234567 gives "u1234567".
        int id = TestDb.NewId();
        await TestDb.ExecAsync(
            "INSERT INTO \"KULLANICILAR\" (\"SIRA_NO\", \"SABIT_KURUM_ID\", \"TURU\", \"GIRIS_AD\", \"GIRIS_SIFRE\", \"AD_SOYAD\") VALUES ({0}, {1}, 0, {2}, 'pw', {3})",
            id, institutionId, "u" + id, fullName);
        return id;
    }

    /// <summary>The SABITLER row of an institution with its SMTP settings (the mail user is also the sender).</summary>
    public static Task CreateSabitAsync(int institutionId, string smtpServer, int smtpPort, string ssl = "F") =>
        TestDb.ExecAsync(
            "INSERT INTO \"SABITLER\" (\"SIRA_NO\", \"SABIT_KURUM_ID\", \"SKRS_KURUM_KODU\", \"SMTP_SERVER\", \"SMTP_PORT\", \"SMTP_SSL_KULLAN\", \"MAIL_KULLANICI_ADI\", \"MAIL_SIFRE\") " +
            "VALUES ({0}, {1}, 0, {2}, {3}, {4}, 'hbys@example.test', 'secret')",
            TestDb.NewId(), institutionId, smtpServer, smtpPort, ssl);

    /// <summary>
    /// Tests call this from finally, so the rows are removed even when an assertion fails.
    /// </summary>
    public static async Task DeleteInstitutionRowsAsync(int institutionId)
    {
        await TestDb.ExecAsync("DELETE FROM \"KULLANICILAR\" WHERE \"SABIT_KURUM_ID\" = {0}", institutionId);
        await TestDb.ExecAsync("DELETE FROM \"SABITLER\" WHERE \"SABIT_KURUM_ID\" = {0}", institutionId);
        await TestDb.ExecAsync("DELETE FROM \"PROGRAM_SABITLERI\" WHERE \"SABIT_KURUM_ID\" = {0}", institutionId);
    }
}
