using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql;

namespace Core.Persistence.Tests;

/// <summary>
/// A fresh, empty database on the server that the connection setting names, dropped again at the
/// end. Contexts come from the design-time factory, pointed at it as <c>--connection</c> does.
/// </summary>
public class TestDatabase : IDisposable
{
    private readonly string _server;
    private readonly string _name = "core_test_" + Guid.NewGuid().ToString("N");

    public TestDatabase()
    {
        var setting = Environment.GetEnvironmentVariable(CoreDbContextFactory.ConnectionSetting)
            ?? throw new InvalidOperationException($"{CoreDbContextFactory.ConnectionSetting} is not set.");
        _server = new NpgsqlConnectionStringBuilder(setting) { Database = "postgres", Pooling = false }.ConnectionString;
        ConnectionString = new NpgsqlConnectionStringBuilder(setting) { Database = _name, Pooling = false }.ConnectionString;
        Run(_server, $"CREATE DATABASE {_name}");
    }

    public string ConnectionString { get; }

    public CoreDbContext CreateContext()
    {
        var context = new CoreDbContextFactory().CreateDbContext([]);
        context.Database.SetConnectionString(ConnectionString);
        return context;
    }

    /// <summary>Migrates to <paramref name="target"/>, or to the latest migration.</summary>
    public void Migrate(string? target = null)
    {
        using var context = CreateContext();
        context.GetService<IMigrator>().Migrate(target);
    }

    /// <summary>Runs <paramref name="sql"/> with its values as positional parameters ($1, $2, ...).</summary>
    public object? Scalar(string sql, params object?[] values) => Run(ConnectionString, sql, values);

    /// <summary>The rows that <paramref name="sql"/> returns, each as its columns' values.</summary>
    public List<object[]> Rows(string sql, params object?[] values)
    {
        using var connection = new NpgsqlConnection(ConnectionString);
        connection.Open();
        using var command = Command(sql, connection, values);
        using var reader = command.ExecuteReader();
        var rows = new List<object[]>();
        while (reader.Read())
        {
            var row = new object[reader.FieldCount];
            reader.GetValues(row);
            rows.Add(row);
        }
        return rows;
    }

    /// <summary>
    /// Inserts a row into core.<paramref name="table"/> with the given values; each other NOT NULL
    /// column that has no default gets its type's zero, so that a row names only what a case needs.
    /// </summary>
    public void Insert(string table, params (string Column, object? Value)[] values)
    {
        var row = values.ToDictionary(value => value.Column, value => value.Value);
        foreach (var column in Rows(RequiredColumns, table).Where(column => !row.ContainsKey((string)column[0])))
            row.Add((string)column[0], Zeros[(string)column[1]]);
        var parameters = row.Keys.Select((_, i) => $"${i + 1}");
        Scalar($"INSERT INTO core.{table} (\"{string.Join("\", \"", row.Keys)}\") VALUES ({string.Join(", ", parameters)})",
            row.Values.ToArray());
    }

    private const string RequiredColumns = """
        SELECT column_name, data_type FROM information_schema.columns
        WHERE table_schema = 'core' AND table_name = $1 AND is_nullable = 'NO' AND column_default IS NULL
        """;

    private static readonly Dictionary<string, object> Zeros = new()
    {
        ["text"] = "", ["integer"] = 0, ["bigint"] = 0L, ["numeric"] = 0m, ["boolean"] = false,
    };

    public void Dispose() => Run(_server, $"DROP DATABASE IF EXISTS {_name} WITH (FORCE)");

    private static object? Run(string connectionString, string sql, params object?[] values)
    {
        using var connection = new NpgsqlConnection(connectionString);
        connection.Open();
        using var command = Command(sql, connection, values);
        return command.ExecuteScalar();
    }

    private static NpgsqlCommand Command(string sql, NpgsqlConnection connection, object?[] values)
    {
        var command = new NpgsqlCommand(sql, connection);
        foreach (var value in values)
            command.Parameters.Add(new NpgsqlParameter { Value = value ?? DBNull.Value });
        return command;
    }
}

/// <summary>A <see cref="TestDatabase"/> updated to the latest migration, shared by a test class.</summary>
public class LatestDatabase : TestDatabase
{
    public LatestDatabase() => Migrate();
}
