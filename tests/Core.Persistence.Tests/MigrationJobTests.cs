/*
 * Runs the project's two migrations forward, backward and as an idempotent script, each test on a
 * fresh database of its own, already updated where it is a LatestDatabase. Results are read from
 * PostgreSQL's catalogs and from EF's history table, whose rows name the migrations applied;
 * count(*) returns bigint, so counts are compared with long literals.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Core.Persistence.Tests;

public class MigrationJobTests
{
    private const string CoreSchemaExists = "SELECT count(*) FROM pg_namespace WHERE nspname = 'core'";
    private const string History = """SELECT "MigrationId" FROM "__EFMigrationsHistory" ORDER BY 1""";
    private const string CoreTables = "SELECT count(*) FROM pg_tables WHERE schemaname = 'core'";
    /// <summary>
    /// Full migration ids, timestamp then name, as the history table stores them; their timestamps
    /// make ORDER BY 1 list Initial before Complete.
    /// </summary>
    private const string Initial = "20260407190507_InitialMinimalCoreSchema";
    private const string Complete = "20260622205537_20260622_CompleteCorePersistenceSchema";

    [Fact]
    public void InitialMinimalCoreSchemaCreatesCoreAndRollingBackToZeroDropsIt()
    {
        using var database = new TestDatabase();

        // Migrate takes a migration's name; "0" below rolls back every migration.
        database.Migrate("InitialMinimalCoreSchema");
        Assert.Equal(1L, database.Scalar(CoreSchemaExists));

        database.Migrate("0");
        Assert.Equal(0L, database.Scalar(CoreSchemaExists));
    }

    [Fact]
    public void UpdateToTheLatestAppliesBothMigrations()
    {
        using var database = new TestDatabase();

        database.Migrate();

        Assert.Equal([Initial, Complete], FirstColumn(database, History));
        // The idempotent-script test expects the same 34 tables, so both ways of applying must
        // agree.
        Assert.Equal(34L, database.Scalar(CoreTables));
        Assert.Equal(
            ["periods_ulid_seq", "timelines_ulid_seq", "trade_idea_candidates_ulid_seq", "trade_idea_drafts_ulid_seq", "trade_ideas_ulid_seq"],
            FirstColumn(database, "SELECT sequence_name FROM information_schema.sequences WHERE sequence_schema = 'core' ORDER BY 1"));
        // plpgsql is left out because PostgreSQL installs it in every database.
        Assert.Equal(["dblink", "pg_partman", "pgroonga"],
            FirstColumn(database, "SELECT extname FROM pg_extension WHERE extname <> 'plpgsql' ORDER BY 1"));
    }

    [Fact]
    public void RollingBackToInitialMinimalCoreSchemaEmptiesCore()
    {
        using var database = new LatestDatabase();

        database.Migrate("InitialMinimalCoreSchema");

        Assert.Equal([Initial], FirstColumn(database, History));
        // Relkinds r, p and S are ordinary tables, partitioned tables and sequences; none may
        // remain in core, though the schema itself stays.
        Assert.Equal(0L, database.Scalar("""
            SELECT count(*) FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace
            WHERE n.nspname = 'core' AND c.relkind IN ('r', 'p', 'S')
            """));
    }

    [Fact]
    public void TheIdempotentScriptAppliesBothMigrationsAndRunsAgainUnchanged()
    {
        using var database = new TestDatabase();
        using var context = database.CreateContext();
        // The idempotent script guards each migration with a check of the history table, so a run
        // applies only what is missing.
        var script = context.GetService<IMigrator>().GenerateScript(options: MigrationsSqlGenerationOptions.Idempotent);

        database.Scalar(script);
        // The second run must find both migrations recorded and leave the schema as the first run
        // did.
        database.Scalar(script);

        Assert.Equal([Initial, Complete], FirstColumn(database, History));
        Assert.Equal(34L, database.Scalar(CoreTables));
    }

    /// <summary>
    /// Takes each row's first value, keeping the query's order.
    /// </summary>
    private static IEnumerable<object> FirstColumn(TestDatabase database, string sql) =>
        database.Rows(sql).Select(row => row[0]);
}
