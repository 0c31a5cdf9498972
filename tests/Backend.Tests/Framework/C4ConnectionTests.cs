/*
 * Checks that Entity Framework contexts get their connection from the C4 SOAP client by schema
 * type and data index. It covers two registrations: a scoped context whose options call the client
 * while being resolved, and a singleton factory set up with UseC4Server. Each test builds its own
 * service provider through Services, and the fixture supplies the configuration. One test writes a
 * row through one context and rereads it through a second, so the read comes from the database.
 * Others check that the client's institution code and culture equal the fixture's settings, and
 * that an unknown schema type or data index makes resolving the context throw a
 * CommunicationException.
 */
using System.ServiceModel;
using Backend.Tests.Infrastructure;
using LanroNix.C4Client;
using LanroNix.EntityFrameworkCore.Extensions;
using LanroNix.Extensions.C4DbConnector;
using LanroNix.Model.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Backend.Tests.Framework;

/// <summary>Every context gets its connection from the C4 server (here its stand-in) by schema type; needs
/// `bash db/setup.sh` (PostgreSQL on 127.0.0.1:5432).</summary>
public class C4ConnectionTests : IClassFixture<C4ServerFixture>
{
    // The services as 008's Startup and 001's AddRaldezaDbContext register them.
    private static ServiceProvider Services(Action<IServiceCollection> addContext)
    {
        // The client is a singleton that reads the fixture's configuration. addContext then adds
        // one context registration, so tests share nothing but the fixture.
        var services = new ServiceCollection()
            .AddSingleton<IConfiguration>(C4ServerFixture.Configuration)
            .AddLogging()
            .AddSingleton<IC4SoapClient, C4SoapClient>();
        addContext(services);
        return services.BuildServiceProvider();
    }

    // 001 ServiceCollectionExtensions.AddRaldezaDbContext
    private static void AddRaldezaDbContext(IServiceCollection services, RaldezaSchemaType schemaType, int dataIndex) =>
        services.AddDbContext<FwTestContext>((provider, builder) =>
        {
            var dataInfo = provider.GetService<IC4SoapClient>()?
                .GetConnectionInfoAsync(dataIndex, schemaType)
                .Result;
            builder.UseC4DataInfo(dataInfo);
        });

    // 001's AuditContext: a singleton factory whose options ask C4 themselves
    private static void AddWithUseC4Server(IServiceCollection services, RaldezaSchemaType schemaType, int dataIndex) =>
        services.AddDbContextFactory<FwTestContext>((_, builder) => builder.UseC4Server(schemaType, dataIndex), ServiceLifetime.Singleton);

    /// <summary>
    /// Each registration style is paired with one schema type: the scoped context asks for Core,
    /// the factory for Default.
    /// </summary>
    [Theory]
    [InlineData("AddRaldezaDbContext", RaldezaSchemaType.Core)]
    [InlineData("UseC4Server", RaldezaSchemaType.Default)]
    public async Task Context_connects_through_c4_and_writes_a_row_keyed_by_its_sequence(string registration, RaldezaSchemaType schemaType)
    {
        await using var provider = Services(s =>
        {
            if (registration == "UseC4Server")
                AddWithUseC4Server(s, schemaType, 0);
            else
                AddRaldezaDbContext(s, schemaType, 0);
        });
        // Factory contexts are created directly and owned by the caller. Scoped ones come from a
        // new scope on each call, so the reading context never holds the entity that the writing
        // one tracked.
        FwTestContext NewContext() => registration == "UseC4Server"
            ? provider.GetRequiredService<IDbContextFactory<FwTestContext>>().CreateDbContext()
            : provider.CreateScope().ServiceProvider.GetRequiredService<FwTestContext>();

        // A random 12-hex-digit suffix keeps names unique across runs on the same database, so
        // SingleAsync finds exactly one row.
        var written = new FwTestKayit { Ad = "kayit-" + Guid.NewGuid().ToString("N")[..12], Tarih = DateTime.Now };
        await using (var context = NewContext())
        {
            Assert.Equal(RaldezaDatabaseType.Postgre, context.Database.GetRaldezaDatabaseType());
            FwTestContext.EnsureTable(context);
            context.Kayitlar.Add(written);
            await context.SaveChangesAsync();
        }

        await using (var context = NewContext())
        {
            // A new context with AsNoTracking forces the row to be read from the table. Below,
            // ticks (100 ns each) are divided by 10 to compare in microseconds, the finest step a
            // PostgreSQL timestamp stores.
            var read = await context.Kayitlar.AsNoTracking().SingleAsync(k => k.Ad == written.Ad);
            Assert.True(read.Id > 0);
            // SaveChangesAsync filled written.Id from the generated key, so equal Ids show the key
            // came back to the entity.
            Assert.Equal(written.Id, read.Id);
            // The key came from the sequence: its next value lies beyond it.
            Assert.True(await context.Database.SequenceNextValAsync("FW_TEST_KAYIT_SEQ") > read.Id);
            // DateTime.Now goes into `timestamp without time zone` unchanged.
            Assert.Equal(written.Tarih.Value.Ticks / 10, read.Tarih.Value.Ticks / 10);
        }
    }

    [Fact]
    public async Task Institution_code_and_culture_are_the_c4_servers()
    {
        // Only the client is needed here, so no context is registered.
        await using var provider = Services(_ => { });
        var client = provider.GetRequiredService<IC4SoapClient>();

        // The expected values are the fixture's Settings entries, so the client must hand back the
        // server's values unchanged.
        Assert.Equal(C4ServerFixture.Settings["KurumKodu"], await client.GetKurumKoduAsync());
        Assert.Equal(C4ServerFixture.Settings["Culture"], await client.GetCultureAsync());
    }

    [Theory]
    [InlineData((RaldezaSchemaType)99, 0)]
    [InlineData(RaldezaSchemaType.Core, 99)]
    public async Task A_connection_the_c4_server_does_not_know_fails_the_context(RaldezaSchemaType schemaType, int dataIndex)
    {
        await using var provider = Services(s => AddRaldezaDbContext(s, schemaType, dataIndex));

        // Resolving the context runs the options callback, and with it the SOAP call. ThrowsAny is
        // used because the exception may arrive wrapped.
        var ex = Assert.ThrowsAny<Exception>(() => provider.CreateScope().ServiceProvider.GetRequiredService<FwTestContext>());

        var inner = ex is AggregateException a ? a.InnerException : ex;
        // IsAssignableFrom also accepts subclasses such as FaultException, so either a fault or a
        // transport error passes.
        Assert.IsAssignableFrom<CommunicationException>(inner);
    }
}
