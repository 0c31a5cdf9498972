// 004's permission queries on a module host: a user and the group it belongs to (KULLANICI_UYELIK), their
// KULLANICILAR flags, KULLANICI_YETKI_TANIMLARI rows and SERVIS_YETKI rows; and 001's audit of deleted rows.
using LanroNix.Hbys.UserAuth.Ef;
using LanroNix.Hbys.UserAuth.Ef.Entities;
using LanroNix.Hbys.UserAuth.Enums;
using LanroNix.Hbys.UserAuth.Services.Contracts;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Backend.Tests.Hbys;

/// <summary>
/// xUnit makes a new instance for each test, so every test draws its own ids, seeds its rows in
/// InitializeAsync and removes them in DisposeAsync. The host itself is shared through the class
/// fixture.
/// </summary>
public class UserAuthTests : IClassFixture<HbysHostFixture>, IAsyncLifetime
{
    private readonly HbysTestHost _host;
    private readonly int _institution = TestDb.NewId();
    private readonly int _user = TestDb.NewId();
    private readonly int _group = TestDb.NewId();
    private readonly int _servis = TestDb.NewId();
    private readonly int _servisAlt = TestDb.NewId();

    public UserAuthTests(HbysHostFixture fixture) => _host = fixture.Host;

    public async Task InitializeAsync()
    {
        // The placeholders {0}, {1} and {2} take the user, the group and the institution. The user
        // row has TURU 0, YONETIM_MODULU 'F' and 5 modules; the group row has TURU 1, 'T' and 3,
        // so the tests can tell which row an answer came from.
        await TestDb.ExecAsync(
            "INSERT INTO \"KULLANICILAR\" (\"SIRA_NO\", \"SABIT_KURUM_ID\", \"TURU\", \"YONETIM_MODULU\", \"MODUL_ACABILME_ADEDI\") " +
            "VALUES ({0}, {2}, 0, 'F', 5), ({1}, {2}, 1, 'T', 3)", _user, _group, _institution);
        await TestDb.ExecAsync("INSERT INTO \"KULLANICI_UYELIK\" (\"KULLANICI_KODU\", \"GRUP_KODU\") VALUES ({0}, {1})", _user, _group);
        // The user's own definitions are ODAYETKILERI 1 and ORDER_YETKI 2, and the group's are 4
        // and 7; the permission tests combine these numbers.
        await TestDb.ExecAsync(
            "INSERT INTO \"KULLANICI_YETKI_TANIMLARI\" (\"KULLANICI_KODU\", \"ODAYETKILERI\", \"ORDER_YETKI\") VALUES ({0}, 1, 2), ({1}, 4, 7)",
            _user, _group);
        await TestDb.ExecAsync("INSERT INTO \"SERVIS\" (\"SIRANO\", \"BOLUMU\") VALUES ({0}, 'Yogun Bakim')", _servis);
        await TestDb.ExecAsync("INSERT INTO \"SERVIS_ALT\" (\"SIRA_NO\", \"SERVIS_SIRA\", \"SERVIS_ADI\") VALUES ({0}, {1}, 'YB 1')", _servisAlt, _servis);
        // The service grant goes to the group, not to the user, so the user can reach it only
        // through the membership.
        await TestDb.ExecAsync(
            "INSERT INTO \"SERVIS_YETKI\" (\"SIRA_NO\", \"KULLANICI\", \"SERVIS_SIRA\", \"SERVIS_ALT\", \"SERVIS\") VALUES ({0}, {1}, {2}, {3}, 'T')",
            TestDb.NewId(), _group, _servis, _servisAlt);
    }

    public async Task DisposeAsync()
    {
        // Rows are deleted in reverse of the seeding order. The KULLANICI_YETKI_TANIMLARI delete
        // also runs after the audit test has already removed those rows, in which case it simply
        // finds none.
        await TestDb.ExecAsync("DELETE FROM \"SERVIS_YETKI\" WHERE \"KULLANICI\" = {0}", _group);
        await TestDb.ExecAsync("DELETE FROM \"SERVIS_ALT\" WHERE \"SIRA_NO\" = {0}", _servisAlt);
        await TestDb.ExecAsync("DELETE FROM \"SERVIS\" WHERE \"SIRANO\" = {0}", _servis);
        await TestDb.ExecAsync("DELETE FROM \"KULLANICI_YETKI_TANIMLARI\" WHERE \"KULLANICI_KODU\" IN ({0}, {1})", _user, _group);
        await TestDb.ExecAsync("DELETE FROM \"KULLANICI_UYELIK\" WHERE \"KULLANICI_KODU\" = {0}", _user);
        await HbysHostFixture.DeleteInstitutionRowsAsync(_institution);
    }

    [Fact]
    public async Task Memberships_AreTheUserAndItsGroups()
    {
        using var scope = _host.Services.CreateScope();
        var userAuth = scope.ServiceProvider.GetRequiredService<IUserAuthSvc>();

        // The user's memberships hold the user itself and its group, compared without regard to
        // order. An id with no rows gives an empty list, not a list holding that id.
        var memberships = await userAuth.KullaniciUyeliklerAsync(_user);

        Assert.Equal(new[] { _user, _group }.OrderBy(x => x), memberships.Liste.OrderBy(x => x));
        Assert.Empty((await userAuth.KullaniciUyeliklerAsync(TestDb.NewId())).Liste);
    }

    [Fact]
    public async Task UserPermissions_CombineTheGroupsFlags()
    {
        using var scope = _host.Services.CreateScope();
        var userAuth = scope.ServiceProvider.GetRequiredService<IUserAuthSvc>();

        var permissions = await userAuth.GetKullaniciYetkiAsync(_user);

        // Both values come from the group row, since the user's own YONETIM_MODULU is 'F' and its
        // own MODUL_ACABILME_ADEDI is 5.
        Assert.True(permissions.IsYonetici);
        Assert.Equal(3, permissions.ModulAcabilmeAdedi);
    }

    [Fact]
    public async Task PermissionFieldQueries_ReadTheUserAndItsGroupsRows()
    {
        using var scope = _host.Services.CreateScope();
        var userAuth = scope.ServiceProvider.GetRequiredService<IUserAuthSvc>();

        // SadeceKullanici reads only the user's 'F'. AnyT also sees the group's 'T', and it
        // accepts the field name in lower case.
        Assert.False(await userAuth.YetkiGetirTfAsync(_user, "YONETIM_MODULU", KullaniciYetkiIslemTf.SadeceKullanici));
        Assert.True(await userAuth.YetkiGetirTfAsync(_user, "yonetim_modulu", KullaniciYetkiIslemTf.AnyT));
        // HicBirsine returns the user's own 2, while Max takes the larger of 2 and 7.
        Assert.Equal(2, await userAuth.YetkiTanimYetkiGetirIntAsync(_user, "ORDER_YETKI", KullaniciYetkiIslemInt.HicBirsine));
        Assert.Equal(7, await userAuth.YetkiTanimYetkiGetirIntAsync(_user, "ORDER_YETKI", KullaniciYetkiIslemInt.Max));
        // Or joins the flag values 1 and 4 into 1 | 4 = 5.
        var rooms = await userAuth.YetkiTanimYetkiGetirEnumSetAsync<OdaYetki>(_user, "ODAYETKILERI", KullaniciYetkiIslemEnumSet.Or);
        Assert.Equal(5, rooms.GetValue());
    }

    [Fact]
    public async Task ServicePermissions_ListTheGroupsServices()
    {
        using var scope = _host.Services.CreateScope();
        var userAuth = scope.ServiceProvider.GetRequiredService<IUserAuthSvc>();

        var services = await userAuth.GetServisYetkiAsync(_user);

        // The single sub-service comes from the group's grant, named from SERVIS.BOLUMU and
        // SERVIS_ALT.SERVIS_ADI; no polyclinic is granted.
        var sub = Assert.Single(services.YetkiliServisAltListe);
        Assert.Equal(("Yogun Bakim", "YB 1", _servisAlt), (sub.ServisAdi, sub.ServisAltAdi, sub.ServisAltId.Value));
        Assert.Contains(services.YetkiliServisListe, s => s.ServisId == _servis);
        Assert.Empty(services.YetkiliPoliklinikListe);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)] // saved in the caller's transaction: the entries were accepted before the commit, and nothing was audited
    public async Task DeletedAuthorizationDefinitions_AreKeptInTheirAuditTable(bool inTransaction)
    {
        using (var scope = _host.Services.CreateScope())
        {
            var context = scope.ServiceProvider.GetRequiredService<UserAuthContext>();
            // With no transaction the variable is null, and await using skips it at disposal.
            await using var transaction = inTransaction ? await context.Database.BeginTransactionAsync() : null;
            // The entities carry only the key and the seeded ORDER_YETKI and are removed without
            // being loaded; the audit query below requires order_yetki to be filled.
            context.RemoveRange(new KullaniciYetkiTanim { Id = _user, OrderYetki = 2 }, new KullaniciYetkiTanim { Id = _group, OrderYetki = 7 });
            await context.SaveChangesAsync();
            if (transaction != null) await transaction.CommitAsync();
        }

        // The audit rows are written in the background once the transaction commits.
        long kept = 0;
        // Polls every 200 ms for up to 15 seconds until both audit rows appear. On time-out the
        // count stays below 2 and the assertion fails.
        for (var deadline = DateTime.UtcNow.AddSeconds(15); kept < 2 && DateTime.UtcNow < deadline; await Task.Delay(200))
            kept = Convert.ToInt64(await TestDb.ScalarAsync(
                "SELECT count(*) FROM del$kullanici_yetki_tanimlari WHERE kullanici_kodu IN (@p0, @p1) AND del$zaman IS NOT NULL AND order_yetki IS NOT NULL",
                _user, _group));
        Assert.Equal(2, kept);
        // Removes the audit rows this test produced.
        await TestDb.ExecAsync("DELETE FROM del$kullanici_yetki_tanimlari WHERE kullanici_kodu IN ({0}, {1})", _user, _group);
    }
}
