/*
 * Checks that SqlScalarAsync and SqlQueryAsync bind parameters written as :name on PostgreSQL,
 * once with the colon in the given name and once without. ContextWithRowAsync gives each test a
 * fresh context holding one newly saved FwTestKayit row. The test queries that row back by ID or
 * by name, then disposes the context itself.
 */
using Backend.Tests.Infrastructure;
using LanroNix.C4Client;
using LanroNix.EntityFrameworkCore.Extensions;
using LanroNix.Extensions.C4DbConnector;
using LanroNix.Model.Dto;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace Backend.Tests.Framework;

/// <summary>The raw SQL of 001 (ConstantsCoreSvc) and 004 (UserAuthSvc) names its parameters Oracle-style,
/// `:name`; on PostgreSQL too. Needs `bash db/setup.sh`.</summary>
public class RawSqlTests : IClassFixture<C4ServerFixture>
{
    /// <summary>
    /// Connection details come from the C4 service, and the SOAP client is disposed once they are
    /// fetched. The returned context belongs to the caller, who must dispose it; SaveChangesAsync
    /// has already filled row.Id from the database.
    /// </summary>
    private static async Task<(FwTestContext Context, FwTestKayit Row)> ContextWithRowAsync()
    {
        using var client = new C4SoapClient(NullLogger<C4SoapClient>.Instance, C4ServerFixture.Configuration);
        var builder = new DbContextOptionsBuilder<FwTestContext>()
            .UseC4DataInfo(await client.GetConnectionInfoAsync());
        var context = new FwTestContext(builder.Options);
        FwTestContext.EnsureTable(context);
        // Twelve hex characters of a GUID make the name unique, so a lookup by AD matches only
        // this row, and Assert.Single can hold. The 16-character name fits AD's limit of 100.
        var row = new FwTestKayit { Ad = "sql-" + Guid.NewGuid().ToString("N")[..12], Tarih = DateTime.Now };
        context.Kayitlar.Add(row);
        await context.SaveChangesAsync();
        return (context, row);
    }

    [Fact]
    public async Task SqlScalarAsync_binds_colon_parameters()
    {
        var (context, row) = await ContextWithRowAsync();
        await using var _ = context;

        // as 001 ConstantsCoreSvc: the name given with its colon
        var ad = await context.Database.SqlScalarAsync("select \"AD\" from \"FW_TEST_KAYIT\" where \"ID\" = :p_id", new[] { ":p_id" }, row.Id);
        // No row has ID -1, so the scalar comes back null instead of throwing.
        var none = await context.Database.SqlScalarAsync("select \"AD\" from \"FW_TEST_KAYIT\" where \"ID\" = :p_id", new[] { ":p_id" }, -1);

        Assert.Equal(row.Ad, ad);
        Assert.Null(none);
    }

    [Fact]
    public async Task SqlQueryAsync_fills_value_rows_from_colon_parameters()
    {
        var (context, row) = await ContextWithRowAsync();
        await using var _ = context;

        // as 004 UserAuthSvc: ValueDto<T?> rows, the column aliased "Value", the name given without its colon
        var ids = await context.Database.SqlQueryAsync<ValueDto<int?>>(
            "SELECT K.\"ID\" AS \"Value\" FROM \"FW_TEST_KAYIT\" K WHERE K.\"AD\" = :AD", new[] { "AD" }, new object[] { row.Ad });
        var dates = await context.Database.SqlQueryAsync<ValueDto<DateTime?>>(
            "SELECT K.\"TARIH\" AS \"Value\" FROM \"FW_TEST_KAYIT\" K WHERE K.\"ID\" = :SIRA_NO", new[] { "SIRA_NO" }, new object[] { row.Id });

        Assert.Equal(row.Id, Assert.Single(ids).Value);
        // Dividing the ticks by 10 compares microseconds, the precision a PostgreSQL timestamp
        // keeps, so the 100-nanosecond digits of DateTime.Now cannot fail the comparison.
        Assert.Equal(row.Tarih.Value.Ticks / 10, Assert.Single(dates).Value.Value.Ticks / 10);
    }
}
