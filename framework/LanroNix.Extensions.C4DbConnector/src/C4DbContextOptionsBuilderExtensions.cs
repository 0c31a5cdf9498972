// Part of the LanroNix.Extensions.C4DbConnector framework package (not served): written from its callers.
using LanroNix.C4Client;
using LanroNix.C4Client.Dto;
using LanroNix.Model.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Npgsql;

namespace LanroNix.Extensions.C4DbConnector;

/// <summary>Configures a context with the connection that the C4 server gives.</summary>
public static class C4DbContextOptionsBuilderExtensions
{
    static C4DbContextOptionsBuilderExtensions()
    {
        // The code writes DateTime.Now (Kind Local/Unspecified) into `timestamp without time zone` columns.
        AppContext.SetSwitch("Npgsql.EnableLegacyTimestampBehavior", true);
    }

    /// <summary>Uses the database of the C4 connection info: the provider from DataBaseType, the connection
    /// string from ConStr with UserName and Password (and the pool settings, when given).</summary>
    public static DbContextOptionsBuilder UseC4DataInfo(this DbContextOptionsBuilder builder, C4DataInfoDto dataInfo)
    {
        if (dataInfo == null)
            throw new ArgumentNullException(nameof(dataInfo), "The C4 server gave no connection info.");

        switch (dataInfo.DataBaseType)
        {
            case RaldezaDatabaseType.Postgre:
                return builder.UseNpgsql(BuildNpgsqlConnectionString(dataInfo));
            default:
                throw new NotSupportedException($"Database type {dataInfo.DataBaseType} of the C4 connection ({dataInfo.SchemaType}) has no provider here.");
        }
    }

    /// <inheritdoc cref="UseC4DataInfo(DbContextOptionsBuilder, C4DataInfoDto)"/>
    public static DbContextOptionsBuilder<TContext> UseC4DataInfo<TContext>(this DbContextOptionsBuilder<TContext> builder, C4DataInfoDto dataInfo)
        where TContext : DbContext
    {
        return (DbContextOptionsBuilder<TContext>)UseC4DataInfo((DbContextOptionsBuilder)builder, dataInfo);
    }

    /// <summary>Asks the C4 server (settings 'LanroNix:Hbys:C4Server' of the application's IConfiguration) for the
    /// connection of the schema and data index, and uses it. Needs the application's service provider on the
    /// builder, as AddDbContext/AddDbContextFactory set it.</summary>
    public static DbContextOptionsBuilder UseC4Server(this DbContextOptionsBuilder builder, RaldezaSchemaType schemaType, int dataIndex)
    {
        var provider = builder.Options.FindExtension<CoreOptionsExtension>()?.ApplicationServiceProvider
                       ?? throw new InvalidOperationException("UseC4Server needs the application service provider (register the context with AddDbContext or AddDbContextFactory).");
        var configuration = provider.GetRequiredService<IConfiguration>();
        var loggerFactory = provider.GetService<ILoggerFactory>() ?? NullLoggerFactory.Instance;

        using var client = new C4SoapClient(loggerFactory.CreateLogger<C4SoapClient>(), configuration);
        var dataInfo = client.GetConnectionInfoAsync(dataIndex, schemaType).GetAwaiter().GetResult();
        return builder.UseC4DataInfo(dataInfo);
    }

    private static string BuildNpgsqlConnectionString(C4DataInfoDto dataInfo)
    {
        var csb = new NpgsqlConnectionStringBuilder(dataInfo.ConStr ?? "");
        if (!string.IsNullOrEmpty(dataInfo.UserName))
            csb.Username = dataInfo.UserName;
        if (!string.IsNullOrEmpty(dataInfo.Password))
            csb.Password = dataInfo.Password;

        var pool = dataInfo.PoolInfo;
        if (pool != null && pool.MaxPoolSize > 0)
        {
            csb.Pooling = pool.Pooling;
            csb.MinPoolSize = pool.MinPoolSize;
            csb.MaxPoolSize = pool.MaxPoolSize;
            if (pool.ConnectionTimeout > 0)
                csb.Timeout = pool.ConnectionTimeout;
            if (pool.ConnectionLifeTime > 0)
                csb.ConnectionLifetime = pool.ConnectionLifeTime;
        }

        return csb.ConnectionString;
    }
}
