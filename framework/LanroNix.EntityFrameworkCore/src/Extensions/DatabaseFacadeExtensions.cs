// Part of the LanroNix.EntityFrameworkCore framework package (not served): written from its callers.
using System.Data;
using System.Data.Common;
using System.Reflection;
using LanroNix.Model.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Storage;

namespace LanroNix.EntityFrameworkCore.Extensions;

public static class DatabaseFacadeExtensions
{
    public static RaldezaDatabaseType GetRaldezaDatabaseType(this DatabaseFacade database)
    {
        string provider = database.ProviderName ?? "";
        if (provider.Contains("Npgsql", StringComparison.OrdinalIgnoreCase))
            return RaldezaDatabaseType.Postgre;
        if (provider.Contains("SqlServer", StringComparison.OrdinalIgnoreCase))
            return RaldezaDatabaseType.MsSql;
        return RaldezaDatabaseType.Oracle;
    }

    internal static string NextValSql(RaldezaDatabaseType databaseType, string sequence) => databaseType switch
    {
        RaldezaDatabaseType.Postgre => $"nextval('\"{sequence}\"')",
        RaldezaDatabaseType.MsSql => $"NEXT VALUE FOR [{sequence}]",
        _ => $"\"{sequence}\".NEXTVAL"
    };

    /// <summary>The next value of the named sequence.</summary>
    public static async Task<long> SequenceNextValAsync(this DatabaseFacade database, string sequence)
    {
        string sql = "SELECT " + NextValSql(database.GetRaldezaDatabaseType(), sequence)
                     + (database.GetRaldezaDatabaseType() == RaldezaDatabaseType.Oracle ? " FROM DUAL" : "");
        return Convert.ToInt64(await database.SqlScalarAsync(sql, Array.Empty<string>()));
    }

    /// <summary>Runs the query and gives the first column of its first row (null when there is none).</summary>
    public static async Task<object> SqlScalarAsync(this DatabaseFacade database, string sql, string[] paramNames, params object[] values)
    {
        await using var command = await CreateCommandAsync(database, sql, paramNames, values);
        object value = await command.ExecuteScalarAsync();
        return value == DBNull.Value ? null : value;
    }

    /// <summary>Runs the query and fills one T a row, each column into the property of its name.</summary>
    public static async Task<List<T>> SqlQueryAsync<T>(this DatabaseFacade database, string sql, string[] paramNames, object[] values) where T : class, new()
    {
        await using var command = await CreateCommandAsync(database, sql, paramNames, values);
        await using var reader = await command.ExecuteReaderAsync();
        var properties = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanWrite)
            .ToDictionary(p => p.Name, StringComparer.OrdinalIgnoreCase);
        var list = new List<T>();
        while (await reader.ReadAsync())
        {
            var row = new T();
            for (int i = 0; i < reader.FieldCount; i++)
            {
                if (!properties.TryGetValue(reader.GetName(i), out var property) || reader.IsDBNull(i))
                    continue;
                Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                property.SetValue(row, ConvertValue(reader.GetValue(i), type));
            }
            list.Add(row);
        }
        return list;
    }

    private static object ConvertValue(object value, Type type)
    {
        if (type.IsInstanceOfType(value))
            return value;
        if (type == typeof(bool) && value is not string)
            return Convert.ToDecimal(value) != 0;
        return type.IsEnum ? Enum.ToObject(type, value) : Convert.ChangeType(value, type);
    }

    // The parameters are written ":name" or "@name" in the SQL; the names may come with or without the prefix.
    private static async Task<DbCommand> CreateCommandAsync(DatabaseFacade database, string sql, string[] paramNames, object[] values)
    {
        DbConnection connection = database.GetDbConnection();
        if (connection.State != ConnectionState.Open)
            await database.OpenConnectionAsync();
        DbCommand command = connection.CreateCommand();
        command.CommandText = sql;
        try
        {
            command.Transaction = database.CurrentTransaction?.GetDbTransaction();
        }
        catch (InvalidOperationException)
        {
            // The transaction has completed (its commit is being reported, e.g. to an interceptor): run without it.
        }
        for (int i = 0; i < (paramNames?.Length ?? 0); i++)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = paramNames[i].TrimStart(':', '@');
            parameter.Value = values[i] ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }
        return command;
    }
}
