using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql;

namespace Core.Persistence.Tests;

/// <summary>
/// A fresh, empty database on the server that the connection setting names, dropped again at the
/// end. Contexts come from the design-time factory, pointed at it as <c>--connection</c> does.
/// </summary>
public sealed class TestDatabase : IDisposable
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

    public void Migrate(string target)
    {
        using var context = CreateContext();
        context.GetService<IMigrator>().Migrate(target);
    }

    /// <summary>Runs <paramref name="sql"/> with its values as positional parameters ($1, $2, ...).</summary>
    public object? Scalar(string sql, params object?[] values) => Run(ConnectionString, sql, values);

    /// <summary>The names that <paramref name="sql"/> returns, in order.</summary>
    public List<string> Names(string sql)
    {
        using var connection = new NpgsqlConnection(ConnectionString);
        connection.Open();
        using var command = new NpgsqlCommand(sql, connection);
        using var reader = command.ExecuteReader();
        var names = new List<string>();
        while (reader.Read())
            names.Add(reader.GetString(0));
        return names;
    }

    public void Dispose() => Run(_server, $"DROP DATABASE IF EXISTS {_name} WITH (FORCE)");

    private static object? Run(string connectionString, string sql, params object?[] values)
    {
        using var connection = new NpgsqlConnection(connectionString);
        connection.Open();
        using var command = new NpgsqlCommand(sql, connection);
        foreach (var value in values)
            command.Parameters.Add(new NpgsqlParameter { Value = value ?? DBNull.Value });
        return command.ExecuteScalar();
    }
}
